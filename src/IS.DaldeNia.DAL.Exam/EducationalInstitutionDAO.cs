/*
 * Plain data access for EducationalInstitution, with all behaviour inherited from AbstractDAO over
 * the given unit of work.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO учебных заведений инспекций
    /// </summary>
    public class EducationalInstitutionDAO : AbstractDAO<EducationalInstitution>
    {
        public EducationalInstitutionDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
