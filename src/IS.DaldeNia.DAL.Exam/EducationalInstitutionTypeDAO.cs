/*
 * Plain data access for EducationalInstitutionType, with all behaviour inherited from AbstractDAO
 * over the given unit of work.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Exam
{
    /// <summary>
    /// DAO типов учебных заведений
    /// </summary>
    public class EducationalInstitutionTypeDAO : AbstractDAO<EducationalInstitutionType>
    {
        public EducationalInstitutionTypeDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
