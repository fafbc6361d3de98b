/*
 * Declares the examinee-exam queries, by exam and by institution exam or Guid, that
 * ExamineeExamDAO implements.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO экзаменов экзаменуемых
    /// </summary>
    public interface IExamineeExamDAO
    {
        List<ExamineeExam> GetExamineeExamByExamId(long examId);

        List<ExamineeExam> GetExamineeExamByInstitutionId(long? institutionExamId, Guid? institutionGuid);
    }
}
