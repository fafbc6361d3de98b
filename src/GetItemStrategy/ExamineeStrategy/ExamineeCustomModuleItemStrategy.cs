using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.Strategies;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam.GetItemStrategy.ExamineeStrategy
{
    /// <summary>
    /// Класс работы со стратегиями создания объекта Examinee из Custom модуля
    /// </summary>
    public class ExamineeCustomModuleItemStrategy : DefaultItemStrategy<Examinee>
    {
        /// <summary>
        /// Конструктор класса ExamineeCustomModuleItemStrategy
        /// </summary>
        /// <param name="uow"></param>
        /// <param name="createParam"></param>
        public ExamineeCustomModuleItemStrategy(UnitOfWorkBase uow, ICreateParam createParam) : base(uow, createParam)
        {
        }

        /// <summary>
        /// Процедура получения объекта из стратегии
        /// </summary>
        /// <returns></returns>
        public override Examinee Get()
        {
            Examinee _result = base.Get();
            // A new examinee starts active. Unlike ExamineeItemStrategy, no Number is assigned
            // here.
            _result.IsActive = true;

            return _result;
        }
    }
}
