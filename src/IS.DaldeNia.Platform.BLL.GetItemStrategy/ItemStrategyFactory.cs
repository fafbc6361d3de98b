/*
 * Maps each save kind to the strategy that supplies the object to be filled: one shared add
 * strategy serves Add and AddItem, one shared edit strategy serves Edit and Save, and any kind can
 * be swapped later.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.GetItemStrategy
{
    /// <summary>
    /// Стратегии получения объекта по виду сохранения: Add и AddItem добавляют, Edit и Save редактируют
    /// </summary>
    public class ItemStrategyFactory<T>
    {
        private Dictionary<ExecuteType, BaseItemStrategy<T>> _strategies;

        public ItemStrategyFactory(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            BaseItemStrategy<T> add = new AddItemStrategy<T>(dao, uow);
            BaseItemStrategy<T> edit = new EditItemStrategy<T>(dao, uow);
            _strategies = new Dictionary<ExecuteType, BaseItemStrategy<T>>
            {
                { ExecuteType.Add, add }, { ExecuteType.AddItem, add }, { ExecuteType.Edit, edit }, { ExecuteType.Save, edit }
            };
        }

        public void ReplaceStrategy(ExecuteType executeType, BaseItemStrategy<T> strategy)
        {
            // Assigning through the indexer replaces an existing kind or adds a new one.
            _strategies[executeType] = strategy;
        }

        public BaseItemStrategy<T> GetStrategy(ExecuteType executeType)
        {
            // Throws KeyNotFoundException for a kind that was neither registered in the
            // constructor nor added through ReplaceStrategy.
            return _strategies[executeType];
        }
    }
}
