using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменов экзаменуемых для веб-формы
    /// </summary>
    public class ExamineeExamWebDAO : AbstractDAO<ExamineeExam>, IExamineeExamWebDAO
    {
        public ExamineeExamWebDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
