/*
 * Gives generic read, create and delete access to one entity set of a unit of work's context.
 * Changes reach the database only when that unit of work saves.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// DAO объектов одного типа над контекстом единицы работы
    /// </summary>
    public class AbstractDAO<T> : IAbstractDAO<T>, IAbstractGetAllDAO where T : class, new()
    {
        protected UnitOfWorkBase uow;

        public AbstractDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        /// <summary>
        /// Taken from the shared context on each access, so all DAOs over one unit of work share
        /// the same tracked entities.
        /// </summary>
        protected DbSet<T> Set
        {
            get { return uow.Context.Set<T>(); }
        }

        public T GetById(long id)
        {
            return Set.Find(id);
        }

        public List<T> GetAll()
        {
            return Set.ToList();
        }

        /// <summary>
        /// По умолчанию список содержит все записи
        /// </summary>
        public virtual IQueryable GetAll(BaseQueryParam param)
        {
            return Set;
        }

        /// <summary>
        /// The new object is only tracked as added; it is inserted when the unit of work saves.
        /// </summary>
        public T Create()
        {
            T item = new T();
            Set.Add(item);
            return item;
        }

        public void Delete(T item)
        {
            Set.Remove(item);
        }
    }
}
