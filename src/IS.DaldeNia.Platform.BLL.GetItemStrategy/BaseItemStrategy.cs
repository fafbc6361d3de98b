using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.GetItemStrategy
{
    /// <summary>
    /// Стратегия получения объекта, на который переносится переданный объект при сохранении
    /// </summary>
    public abstract class BaseItemStrategy<T>
    {
        protected IAbstractDAO<T> dao;
        protected UnitOfWorkBase uow;

        protected BaseItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            this.dao = dao;
            this.uow = uow;
        }

        public T GetItem(T item)
        {
            return CreateItem(item);
        }

        protected abstract T CreateItem(T item);
    }
}
