using IS.DaldeNia.Core.Configuration;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Common
{
    /// <summary>
    /// Единица работы над базой Current.ConnectionString; база создаётся по модели при первом открытии.
    /// Без отслеживания изменений единица работы только читает
    /// </summary>
    public class UnitOfWork : UnitOfWorkBase
    {
        public UnitOfWork(bool isTracking) : base(new DaldeNiaContext(Current.ConnectionString, isTracking))
        {
            Context.Database.EnsureCreated();
        }
    }
}
