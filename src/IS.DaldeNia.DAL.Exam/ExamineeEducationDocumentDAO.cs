/*
 * Reads an examinee's education documents, either loaded into a list or as an unexecuted query
 * that list screens can sort further.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO документов об образовании экзаменуемых
    /// </summary>
    public class ExamineeEducationDocumentDAO : AbstractDAO<ExamineeEducationDocument>
    {
        public ExamineeEducationDocumentDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Документы экзаменуемого
        /// </summary>
        public List<ExamineeEducationDocument> Get(long examineeId)
        {
            return Set.Where(x => x.Examinee_Id == examineeId).ToList();
        }

        public override IQueryable GetAll(BaseQueryParam param)
        {
            // The param must be an ExamineeEducationDocumentQueryParam, or the cast throws
            // InvalidCastException.
            long? examineeId = ((ExamineeEducationDocumentQueryParam)param).Examinee_Id;
            // Returning IQueryable lets BaseBLL.GetAll append its sort before the database runs
            // the query.
            return Set.Where(x => x.Examinee_Id == examineeId);
        }
    }
}
