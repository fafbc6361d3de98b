using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam.GetItemStrategy.ExamineeStrategy
{
    /// <summary>
    /// Класс работы со стратегиями создания объекта Examinee
    /// </summary>
    public class ExamineeItemStrategy : DefaultItemStrategy<Examinee>
    {
        /// <summary>
        /// Конструктор класса ExamineeItemStrategy
        /// </summary>
        /// <param name="uow"></param>
        /// <param name="createParam"></param>
        public ExamineeItemStrategy(UnitOfWorkBase uow, ICreateParam createParam) : base(uow, createParam)
        {
        }

        /// <summary>
        /// Процедура создания элементов класса Examinee
        /// </summary>
        /// <returns></returns>
        public override Examinee Get()
        {
            Examinee _result = base.Get();
            _result.IsActive = true;
            // Every Get call requests a new number from the DAO, so it runs only when an examinee
            // is actually being created.
            _result.Number = GetDAOFactory().GetDAO<ExamineeDAO, IExamineeDAO>().GetExamineeNumber();
            return _result;
        }
    }
}
