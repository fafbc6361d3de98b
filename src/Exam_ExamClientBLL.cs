/*
 * Manages Exam_ExamClient records through the platform CRUD base, with rights checked by
 * OnlyMainInspectorateValidateRightItem. The constructor replaces the Add strategy. List queries
 * are filled from the current user unless the parameter is marked as by-inspector. Validation adds
 * checks for an empty full name and for a name the DAO refuses. Saving a new record runs the base
 * save and then asks the DAO to create default roles for it.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Enum;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.Common.Const;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.BLL.Exam.GetItemStrategy;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Core.Data.Infrastructure;

namespace IS.DaldeNia.BLL.Exam
{
    public class Exam_ExamClientBLL : IS.DaldeNia.Platform.BLL.AbstractCRUDBLL<IS.DaldeNia.Core.Data.Exam_ExamClient, IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam.Exam_ExamClientQueryParam>
    {
        protected IExam_ExamClientDAO exam_ExamClientDAO;

        /// <summary>
        /// Resolves the CRUD DAO on the first read and caches it in examExamClient, so later reads
        /// return the same instance.
        /// </summary>
        protected IAbstractDAO<IS.DaldeNia.Core.Data.Exam_ExamClient> ExamExamClient
        {
            get
            {
                if (examExamClient == null)
                {
                    examExamClient = this.GetCRUDDAO();
                }

                return examExamClient;
            }
        }

        protected IAbstractDAO<IS.DaldeNia.Core.Data.Exam_ExamClient> examExamClient;

        public Exam_ExamClientBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
        {
            // Only the Add strategy is replaced. It is given the CRUD DAO and the unit of work.
            this.GetItemStrategyFactory().ReplaceStrategy(ExecuteType.Add, new Exam_ExamClientAddItemStrategy(this.GetCRUDDAO(), this.uow));
        }

        public override IAbstractDAO<IS.DaldeNia.Core.Data.Exam_ExamClient> GetCRUDDAO()
        {
            return this.GetDAOFactory().GetDAO<Exam_ExamClientDAO, IAbstractDAO<IS.DaldeNia.Core.Data.Exam_ExamClient>>();
        }

        public Exam_ExamClient GetById(long? examClientId)
        {
            // A missing id returns null without touching the DAO. Otherwise the value is unwrapped
            // and passed to the base GetById.
            if (!examClientId.HasValue)
            {
                return null;
            }

            return base.GetById(examClientId.Value);
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return this.GetDAOFactory().GetDAO<Exam_ExamClientDAO, IAbstractGetAllDAO>();
        }

        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            // Any other parameter type throws, and so does null.
            if (!(param is IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam.Exam_ExamClientQueryParam))
            {
                throw new Exception("Параметры не являются типом Exam_ExamClientQueryParam");
            }

            IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam.Exam_ExamClientQueryParam examClientQueryParam = param as IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam.Exam_ExamClientQueryParam;

            //Если запрос делается не по инспектору, устанавливаем параметры
            if (!examClientQueryParam.IsByInspector)
            {
                // These are set only when IsByInspector is false. When it is true, the
                // InspectorateCode and Inspector_Id supplied by the caller are kept.
                examClientQueryParam.InspectorateCode = this.CurrentUserInspectorate.Code;
                examClientQueryParam.Inspector_Id = this.CurrentUserInspector.Id;
            }

            return base.SetDefaultValuesBaseQueryParamForGetAll(param);
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Name", OrderType.Asc);
        }

        public override ValidateResult IsValidate(IS.DaldeNia.Core.Data.Exam_ExamClient item, BaseParamValidate baseParamValidate)
        {
            // Base validation runs first and its result object collects the extra errors. The two
            // checks below are independent, so one item can receive both errors.
            ValidateResult baseValidateResult = base.IsValidate(item, baseParamValidate);
            
            if (string.IsNullOrWhiteSpace(item.FullName))
            {
                baseValidateResult.AddError("Не заполнено название", MessageType.Error);
            }
            // IsNameAllowed gets both the record's Id and its Name. A false result adds an error
            // saying the login is in use now or has been used before.
            if (!this.GetDAOFactory().GetDAO<Exam_ExamClientDAO, IExam_ExamClientDAO>().IsNameAllowed(item.Id, item.Name))
            {
                baseValidateResult.AddError("Логин " + item.Name + " уже используется или использовался в системе. Введите другой логин.", MessageType.Error);
            }

            return baseValidateResult;
        }

        protected override ResultSave SaveContext(IS.DaldeNia.Core.Data.Exam_ExamClient item, ResultSave resultSave, IS.DaldeNia.Platform.BLL.Param.QueryParamDeserialize queryParamDeserialize)
        {
            // An Id of 0 marks a new record. This must be captured before the base save, because
            // the role call below uses item.Id after saving.
            bool isAdd = false;
            //если производится добавление
            if (item.Id == 0)
            {
                isAdd = true;
            }
            ResultSave save = base.SaveContext(item, resultSave, queryParamDeserialize);

            // Success is read from the resultSave argument that was passed to the base save.
            // Default roles are created only for a record that was both new and saved, using its
            // Id and BeginDate.
            if (resultSave.IsSaved)
            {
                //если производится добавление
                if (isAdd)
                {
                    //приводим профиль пользователя в рабочее состояние
                    this.GetDAOFactory().GetDAO<Exam_ExamClientDAO, IExam_ExamClientDAO>().CreateDefaultRoles(item.Id, item.BeginDate);
                }
            }

            // Returns the base save's own result object.
            return save;
        }
    }
}
