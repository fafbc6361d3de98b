/*
 * Provides the business layer for Exam_User records on top of the platform's generic CRUD base.
 * The constructor swaps in a custom edit strategy. List queries read from a separate view DAO and
 * are pre-filled with the current user's inspectorate and inspector. Creating an item is handed to
 * a strategy factory that receives the same user context.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Enum;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Common.Const;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.BLL.Exam.GetItemStrategy;
using IS.DaldeNia.BLL.Exam.CreateStrategy;
using IS.DaldeNia.DAL.NSI;

namespace IS.DaldeNia.BLL.Exam
{
    public class ExamUserBLL:IS.DaldeNia.Platform.BLL.AbstractCRUDBLL<Exam_User, Exam_UserViewQueryParam>
    {
        public ExamUserBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow,new ExamUserValidateRightItem())
        {
            // Only the Edit strategy is replaced here. It is given the same CRUD DAO that
            // GetCRUDDAO returns, plus the unit of work.
            this.GetItemStrategyFactory().ReplaceStrategy(ExecuteType.Edit, new ExamUserEditItemStrategy(this.GetCRUDDAO(),uow));
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            // Lists come from Exam_UserViewNewDAO, while single-record CRUD goes through
            // Exam_UserDAO.
            return this.GetDAOFactory().GetDAO<Exam_UserViewNewDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Name", OrderType.Asc);
        }

        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            // Any other parameter type throws, and so does null, because the is-check fails for
            // null.
            if (!(param is Exam_UserViewQueryParam))
            {
                throw new Exception("Параметры не являются типом Exam_UserViewQueryParam");
            }

            Exam_UserViewQueryParam examUserQueryParam = param as Exam_UserViewQueryParam;

            // Values the caller set are overwritten: IsMain is true only when the inspectorate
            // code is 0 (code 0 gives true, code 12 gives false), and Inspector_Id is always the
            // current inspector.
            examUserQueryParam.IsMain = this.CurrentUserInspectorate.Code == 0;
            examUserQueryParam.Inspector_Id = this.CurrentUserInspector.Id;

            // The base defaults are applied after the user filter has been set.
            return base.SetDefaultValuesBaseQueryParamForGetAll(param);
        }

        public override IAbstractDAO<Exam_User> GetCRUDDAO()
        {
            return this.GetDAOFactory().GetDAO<Exam_UserDAO, IS.DaldeNia.Platform.DAL.Common.IAbstractDAO<Exam_User>>();
        }

        protected override IGetItemForCreateStrategyFactory<Exam_User> GetCreateItemStrategyFactory(IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface.ICreateParam param)
        {
            return new IS.DaldeNia.BLL.Exam.CreateStrategy.ExamUserGetItemForCreateStrategyFactory(uow, param, this.CurrentUserInspector, this.CurrentUserInspectorate);
        }
    }
}
