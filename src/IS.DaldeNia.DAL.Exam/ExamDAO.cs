using System;
using System.Linq;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменов
    /// </summary>
    public class ExamDAO : AbstractDAO<Core.Data.Exam>, IExamDAO
    {
        public ExamDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Номер протокола: код региона, код инспекции и следующий порядковый номер экзамена инспекции за год
        /// </summary>
        public string GetExamNumber(int year, long? inspectorateId, int inspectorateCode, byte regionCode)
        {
            DateTime begin = new DateTime(year, 1, 1);
            DateTime end = begin.AddYears(1);
            int number = Set.Count(x => x.Inspectorate_Id == inspectorateId && x.ProtocolDate >= begin && x.ProtocolDate < end) + 1;
            return string.Format("{0:D2}-{1:D2}-{2}", regionCode, inspectorateCode, number);
        }
    }
}
