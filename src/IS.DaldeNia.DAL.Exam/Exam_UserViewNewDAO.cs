/*
 * Lists institution users by viewer: the main inspectorate sees all of them, anyone else only
 * users of institutions that Exam_ExamClientDAO.QueryForInspector allows for the inspector.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// Список пользователей: для главной инспекции все, иначе пользователи заведений инспектора
    /// </summary>
    public class Exam_UserViewNewDAO : AbstractDAO<Exam_User>
    {
        public Exam_UserViewNewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public override IQueryable GetAll(BaseQueryParam param)
        {
            // A direct cast, so any other BaseQueryParam type throws InvalidCastException.
            Exam_UserViewQueryParam userParam = (Exam_UserViewQueryParam)param;
            if (userParam.IsMain)
            {
                return Set;
            }
            // Passes false because the main case has already returned. The id query is only
            // composed here and runs as part of the filter below.
            IQueryable<long> examClientIds = new Exam_ExamClientDAO(uow).QueryForInspector(userParam.Inspector_Id, false).Select(x => x.Id);
            // Users with no ExamClient_Id are excluded before the membership test.
            return Set.Where(x => x.ExamClient_Id.HasValue && examClientIds.Contains(x.ExamClient_Id.Value));
        }
    }
}
