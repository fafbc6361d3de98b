using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменуемых
    /// </summary>
    public class ExamineeDAO : AbstractDAO<Examinee>, IExamineeDAO
    {
        public ExamineeDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Наибольший номер экзаменуемого учебного заведения; 0, если их нет
        /// </summary>
        public long GetMaxNumber(long examClientId)
        {
            return Set.Where(x => x.ExamClient_Id == examClientId).Max(x => x.Number) ?? 0;
        }

        /// <summary>
        /// Следующий номер среди всех экзаменуемых
        /// </summary>
        public long GetExamineeNumber()
        {
            return (Set.Max(x => x.Number) ?? 0) + 1;
        }

        public long? GetGroupGOSTEHNADZOR(long examClientId)
        {
            return uow.Context.Set<Exam_ExamClientRole>().Where(x => x.ExamClient_Id == examClientId && x.Name == Exam_ExamClientDAO.GroupGOSTEHNADZOR)
                .Select(x => (long?)x.Id).FirstOrDefault();
        }
    }
}
