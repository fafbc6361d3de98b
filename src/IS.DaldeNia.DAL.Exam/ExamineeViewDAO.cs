/*
 * Builds an examinee's exam history as text: matching exam records are read through the unit of
 * work, ordered by protocol date, and each becomes one line of date, protocol number and exam type
 * name.
 */
using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam.Interface;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO просмотра экзаменуемых
    /// </summary>
    public class ExamineeViewDAO : AbstractDAO<ExamineeExam>, IExamineeViewDAO
    {
        public ExamineeViewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// История экзаменов экзаменуемого: по строке на экзамен с датой и номером протокола и видом экзамена
        /// </summary>
        public string GetHistory(long? examineeId, long? institutionExamineeId)
        {
            // A record matches when a given id equals its field, so with both ids null nothing
            // matches and the result is an empty string; ToList runs the query first, so the
            // string formatting happens in memory.
            var lines = Set.Where(x => (examineeId.HasValue && x.Examinee_Id == examineeId) || (institutionExamineeId.HasValue && x.InspectionExaminee_Id == institutionExamineeId))
                .OrderBy(x => x.Exam.ProtocolDate)
                .Select(x => new { x.Exam.ProtocolDate, x.Exam.ProtocolNumber, TypeExamName = x.TypeExam.Name })
                .ToList()
                .Select(x => string.Format("{0:dd.MM.yyyy} {1} {2}", x.ProtocolDate, x.ProtocolNumber, x.TypeExamName));
            return string.Join(Environment.NewLine, lines);
        }
    }
}
