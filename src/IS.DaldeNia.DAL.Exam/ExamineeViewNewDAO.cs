/*
 * Narrows the examinee set according to the flags of the query parameters and returns it as an
 * unexecuted query.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// Список экзаменуемых: для главной инспекции все, в собственном модуле экзаменов заведений
    /// инспектора, иначе инспекции инспектора
    /// </summary>
    public class ExamineeViewNewDAO : AbstractDAO<Examinee>
    {
        public ExamineeViewNewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public override IQueryable GetAll(BaseQueryParam param)
        {
            ExamineeQueryParam examineeParam = (ExamineeQueryParam)param;
            // IsMain is tested first, so it wins even when IsCustomExamModule is also set.
            if (examineeParam.IsMain)
            {
                return Set;
            }
            if (examineeParam.IsCustomExamModule)
            {
                // The ids stay a query, not a list, so EF Core can fold them into the examinee
                // query as a subquery instead of loading them first.
                IQueryable<long> examClientIds = new Exam_ExamClientDAO(uow).QueryForInspector(examineeParam.Inspector_Id, false).Select(x => x.Id);
                // Examinees without an institution never match in this branch.
                return Set.Where(x => x.ExamClient_Id.HasValue && examClientIds.Contains(x.ExamClient_Id.Value));
            }
            // The inspectorate id is read in a separate query before filtering.
            long? inspectorateId = uow.Context.Set<Inspector>().Where(x => x.Id == examineeParam.Inspector_Id).Select(x => x.Inspectorate_Id).SingleOrDefault();
            return Set.Where(x => x.Inspectorate_Id == inspectorateId);
        }
    }
}
