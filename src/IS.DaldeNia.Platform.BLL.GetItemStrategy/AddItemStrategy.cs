using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.GetItemStrategy
{
    /// <summary>
    /// Стратегия добавления: новый объект в единице работы
    /// </summary>
    public class AddItemStrategy<T> : BaseItemStrategy<T>
    {
        public AddItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        protected override T CreateItem(T item)
        {
            return dao.Create();
        }
    }
}
