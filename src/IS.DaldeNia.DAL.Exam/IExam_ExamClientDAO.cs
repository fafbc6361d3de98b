/*
 * Declares the institution DAO operations beyond the generic IAbstractDAO ones: listing for an
 * inspector, a name check and default roles.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO учебных заведений
    /// </summary>
    public interface IExam_ExamClientDAO : IAbstractDAO<Exam_ExamClient>
    {
        List<Exam_ExamClient> GetForInspector(long inspectorId, bool isMain);

        bool IsNameAllowed(long id, string name);

        void CreateDefaultRoles(long examClientId, DateTime? beginDate);
    }
}
