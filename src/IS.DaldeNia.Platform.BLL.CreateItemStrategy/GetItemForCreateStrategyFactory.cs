/*
 * Supplies the instance for a create form: GetItemForCreate asks GetStrategy for a strategy and
 * returns what that strategy builds.
 */
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy
{
    /// <summary>
    /// Фабрика стратегий получения экземпляра для создания; по умолчанию DefaultItemStrategy
    /// </summary>
    public class GetItemForCreateStrategyFactory<T> : IGetItemForCreateStrategyFactory<T> where T : class, new()
    {
        protected UnitOfWorkBase uow;
        protected ICreateParam param;
        protected Inspectorate currentInspectorate;

        public GetItemForCreateStrategyFactory(UnitOfWorkBase uow, ICreateParam param, Inspector inspector, Inspectorate inspectorate)
        {
            this.uow = uow;
            this.param = param;
            currentInspectorate = inspectorate;
        }

        /// <summary>
        /// Subclasses can override this and use the stored unit of work, create parameters and
        /// current inspectorate to pick another strategy.
        /// </summary>
        protected virtual IGetItemForCreateStrategy<T> GetStrategy()
        {
            return new DefaultItemStrategy<T>(uow, param);
        }

        public T GetItemForCreate()
        {
            // A new strategy is built on every call, so nothing is shared between calls.
            return GetStrategy().Get();
        }
    }
}
