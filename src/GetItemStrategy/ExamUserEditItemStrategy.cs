using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam.GetItemStrategy
{
    /// <summary>
    /// Класс работы со стратегиями создания объекта Exam_User при редактировании
    /// </summary>
    public class ExamUserEditItemStrategy : EditItemStrategy<Exam_User>
    {
        /// <summary>
        /// Конструктор класса ExamUserEditItemStrategy
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="uow"></param>
        public ExamUserEditItemStrategy(IAbstractDAO<Exam_User> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        /// <summary>
        /// Процедура создания элемента Exam_User
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        protected override Exam_User CreateItem(Exam_User item)
        {
            Exam_User _result = base.CreateItem(item);
            // The flag computed by the base is copied back to the incoming item, so both objects
            // carry the same value.
            item.ShowExamSpendingModalInfo = _result.ShowExamSpendingModalInfo;
            return _result;
        }
    }
}
