/*
 * Owns one database context that DAOs share. SaveChanges writes all their changes together, and
 * Dispose releases the context for good.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Единица работы над контекстом базы данных
    /// </summary>
    public abstract class UnitOfWorkBase : IDisposable
    {
        protected UnitOfWorkBase(DbContext context)
        {
            Context = context;
        }

        public DbContext Context { get; private set; }

        public void SaveChanges()
        {
            Context.SaveChanges();
        }

        public void Dispose()
        {
            Context.Dispose();
        }
    }
}
