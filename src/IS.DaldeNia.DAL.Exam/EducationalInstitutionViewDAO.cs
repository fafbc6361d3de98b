/*
 * Returns institutions as an untyped IQueryable, narrowed to one inspectorate when the parameter
 * names it.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// Список учебных заведений, ограниченный инспекцией из параметров, если она задана
    /// </summary>
    public class EducationalInstitutionViewDAO : AbstractDAO<EducationalInstitution>
    {
        public EducationalInstitutionViewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public override IQueryable GetAll(BaseQueryParam param)
        {
            // A null parameter or one without inspectorate_Id returns the whole set. With
            // inspectorate_Id 5 only rows whose Inspectorate_Id is 5 remain, and rows with a null
            // Inspectorate_Id never match.
            if (param == null || !param.inspectorate_Id.HasValue)
            {
                return Set;
            }
            return Set.Where(x => x.Inspectorate_Id == param.inspectorate_Id);
        }
    }
}
