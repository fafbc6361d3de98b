/*
 * Declares the read, save and delete operations that ChangeChildListInDomainObject and
 * AbstractCRUDBLLDTO call on a domain logic object.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Platform.BLL.Interface
{
    /// <summary>
    /// Логика чтения, сохранения и удаления объектов
    /// </summary>
    public interface IAbstractCRUDBLL<T, TParam> where TParam : BaseQueryParam
    {
        List<T> GetAll(BaseQueryParam param);

        T GetById(long id);

        /// <summary>
        /// The execute type chooses between adding and editing; failures are reported in the
        /// returned ResultSave errors.
        /// </summary>
        ResultSave Save(T item, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize);

        ResultSave Delete(long id);
    }
}
