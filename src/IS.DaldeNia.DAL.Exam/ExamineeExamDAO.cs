using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменов экзаменуемых; экзаменуемые загружаются вместе с ними
    /// </summary>
    public class ExamineeExamDAO : AbstractDAO<ExamineeExam>, IExamineeExamDAO
    {
        public ExamineeExamDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public List<ExamineeExam> GetExamineeExamByExamId(long examId)
        {
            return Set.Include(x => x.Examinee).Where(x => x.Exam_Id == examId).ToList();
        }

        /// <summary>
        /// Экзамены экзаменуемых по экзамену учебного заведения или по его Guid; ни одного, если оба не заданы
        /// </summary>
        public List<ExamineeExam> GetExamineeExamByInstitutionId(long? institutionExamId, Guid? institutionGuid)
        {
            return Set.Include(x => x.Examinee)
                .Where(x => (institutionExamId.HasValue && x.InstitutionExam_Id == institutionExamId) || (institutionGuid.HasValue && x.Institution_Guid == institutionGuid))
                .ToList();
        }
    }
}
