/*
 * Serves educational institutions through the shared CRUD pipeline. Single records are read and
 * written through EducationalInstitutionDAO, while lists come from EducationalInstitutionViewDAO.
 * Before list defaults are applied, a user of the main inspectorate has the inspectorate filter
 * cleared.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    public class EducationalInstitutionBLL : AbstractCRUDBLL<EducationalInstitution>
    {
        public EducationalInstitutionBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        public override IAbstractDAO<EducationalInstitution> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<EducationalInstitutionDAO, IAbstractDAO<EducationalInstitution>>();
        }

        protected override Platform.DAL.Common.IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<EducationalInstitutionViewDAO, IAbstractGetAllDAO>();
        }

        protected override Platform.Core.Data.Infrastructure.ParamQuery.BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(Platform.Core.Data.Infrastructure.ParamQuery.BaseQueryParam param)
        {
            // The null check lets a missing parameter go straight to the base defaults. For other
            // inspectorates, inspectorate_Id is left as it came, so their lists stay filtered by
            // it.
            if (CurrentUserInspectorate.IsMain && param != null)
            {
                param.inspectorate_Id = null;
            }
            return base.SetDefaultValuesBaseQueryParamForGetAll(param);
        }
    }
}
