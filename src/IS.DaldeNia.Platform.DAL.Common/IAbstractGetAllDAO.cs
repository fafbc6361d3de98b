using System.Linq;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// DAO списка по параметрам запроса
    /// </summary>
    public interface IAbstractGetAllDAO
    {
        IQueryable GetAll(BaseQueryParam param);
    }
}
