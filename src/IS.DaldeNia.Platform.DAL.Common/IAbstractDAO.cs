using System.Collections.Generic;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// DAO чтения, создания и удаления объектов
    /// </summary>
    public interface IAbstractDAO<T>
    {
        T GetById(long id);

        List<T> GetAll();

        /// <summary>
        /// Новый объект, добавленный в единицу работы
        /// </summary>
        T Create();

        void Delete(T item);
    }
}
