using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO пользователей учебных заведений
    /// </summary>
    public class Exam_UserDAO : AbstractDAO<Exam_User>
    {
        public Exam_UserDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
