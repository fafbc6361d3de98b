/*
 * Exposes the exam-type set through the generic AbstractDAO and adds no queries of its own.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO видов экзаменов
    /// </summary>
    public class TypeExamDAO : AbstractDAO<TypeExam>
    {
        public TypeExamDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
