/*
 * Builds a new instance for a create form by calling the parameterless constructor and then
 * setting each named value from the create parameters by reflection.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies
{
    /// <summary>
    /// Стратегия по умолчанию: новый объект, ещё не добавленный в единицу работы, со значениями параметров создания
    /// </summary>
    public class DefaultItemStrategy<T> : IGetItemForCreateStrategy<T> where T : class, new()
    {
        protected UnitOfWorkBase uow;
        protected ICreateParam createParam;

        public DefaultItemStrategy(UnitOfWorkBase uow, ICreateParam createParam)
        {
            this.uow = uow;
            this.createParam = createParam;
        }

        public virtual T Get()
        {
            T item = new T();
            foreach (KeyValuePair<string, object> value in createParam.Values)
            {
                // Each key must name a public property of T with a setter: GetProperty gives null
                // for an unknown key, so the call throws, and a value of the wrong type makes
                // SetValue throw ArgumentException.
                typeof(T).GetProperty(value.Key).SetValue(item, value.Value);
            }
            return item;
        }

        /// <summary>
        /// Lets subclasses reach DAOs built on this strategy's unit of work.
        /// </summary>
        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }
    }
}
