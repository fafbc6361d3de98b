/*
 * Gives read access to educational institution types: lists are loaded through
 * EducationalInstitutionTypeDAO and sorted by name unless the caller sets another order.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    public class EducationalInstitutionTypeBLL : BaseBLL<EducationalInstitutionType>
    {
        public EducationalInstitutionTypeBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected override Platform.DAL.Common.IAbstractGetAllDAO GetAllDAO()
        {
            // The same DAO type serves the list queries; this class defines no create, update or
            // delete path of its own.
            return GetDAOFactory().GetDAO<EducationalInstitutionTypeDAO, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Type lists default to ascending order by name.
        /// </summary>
        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Name", OrderType.Asc);
        }
    }
}
