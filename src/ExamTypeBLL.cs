/*
 * Business logic for exam types. It gives the base class the exam-type DAO for its get-all path
 * and sorts that list by name by default.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Data; 
using IS.DaldeNia.DAL.Exam; 


namespace IS.DaldeNia.BLL.Exam
{
    public class ExamTypeBLL : BaseBLL<TypeExam>
    {
        public ExamTypeBLL(List<IS.DaldeNia.Platform.Core.Data.UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {

        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<TypeExamDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            // When no other sort is requested, get-all results come back ordered by Name,
            // ascending.
            return new SortingValue("Name", OrderType.Asc);
        }
    }
}
