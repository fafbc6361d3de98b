/*
 * For an edit, the object to fill is the row loaded by the Id of the incoming object.
 */
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.GetItemStrategy
{
    /// <summary>
    /// Стратегия редактирования: сохранённый объект с идентификатором переданного
    /// </summary>
    public class EditItemStrategy<T> : BaseItemStrategy<T>
    {
        public EditItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        protected override T CreateItem(T item)
        {
            // T must have a long Id property; when GetById yields null, AbstractCRUDBLL reports
            // the record as not found.
            return dao.GetById((long)typeof(T).GetProperty("Id").GetValue(item));
        }
    }
}
