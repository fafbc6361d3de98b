using System;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Фабрика DAO над единицей работы
    /// </summary>
    public class DAOFactory
    {
        private UnitOfWorkBase _uow;

        public DAOFactory(UnitOfWorkBase uow)
        {
            _uow = uow;
        }

        /// <summary>
        /// Создаёт DAO типа TDAO над единицей работы и отдаёт его как TInterface
        /// </summary>
        public TInterface GetDAO<TDAO, TInterface>() where TDAO : TInterface
        {
            return (TInterface)Activator.CreateInstance(typeof(TDAO), _uow);
        }
    }
}
