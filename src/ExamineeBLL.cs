/*
 * Manages examinee records: validation, saving, list queries and the mapping of incoming items.
 * When the region's display settings turn on the custom exam module, an exam client becomes
 * mandatory. Mapping then fills in the examinee number, password, login and group from that
 * client, and saving a new record copies its Id into Inspection_Id. Display settings are rebuilt
 * from the current inspectorate's region code on each call that needs them. Education documents
 * travel with the examinee as a child list, handled by a separate BLL on the same unit of work.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Configuration;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.DAL.Exam.Interface;
using IS.DaldeNia.BLL.Exam.Services;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.Infrastructure;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    public class ExamineeBLL : AbstractCRUDBLL<Examinee, ExamineeQueryParam>
    {
        /// <summary>
        /// The rights check is built on a DAO over exam clients that shares this unit of work.
        /// </summary>
        public ExamineeBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new ExamineeValidateRightItem(new Exam_ExamClientDAO(uow)))
        {
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<ExamineeViewNewDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Number", OrderType.Asc);
        }

        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(Platform.Core.Data.Infrastructure.ParamQuery.BaseQueryParam param)
        {
            // A null or differently typed parameter fails the is test and throws, so list calls
            // must always pass an ExamineeQueryParam.
            if (param is ExamineeQueryParam)
            {
                var examineeParam = (ExamineeQueryParam) param;
                // Here an inspectorate code of 0 marks the main inspectorate. This flag, the
                // custom-module switch and the inspector Id are all set before the base defaults
                // are applied.
                examineeParam.IsMain = CurrentUserInspectorate.Code == 0;
                examineeParam.IsCustomExamModule = new ExamDisplayFormSettingsFactory(Convert.ToByte(CurrentUserInspectorate.RegionCode))
                    .GetDisplayFormSettings().IsCustomExamModule.IsUsed;

                examineeParam.Inspector_Id = CurrentUserInspector.Id;
            }
            else
            {
                throw new Exception("Тип параметров не является ExamineeQueryParam.");
            }
            return base.SetDefaultValuesBaseQueryParamForGetAll(param);
        }

        public String GetHistory(long? selectedItem_Id, long? institutionExaminee_Id)
        {
            // Either Id is enough, and both are passed on unchanged; the call throws only when
            // both are null.
            if (selectedItem_Id.HasValue || institutionExaminee_Id.HasValue)
                return GetDAOFactory().GetDAO<ExamineeViewDAO, IExamineeViewDAO>().GetHistory(selectedItem_Id, institutionExaminee_Id);
            throw new Exception("Не выбран экзаменуемый");
        }

        public override IAbstractDAO<Examinee> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<ExamineeDAO, IAbstractDAO<Examinee>>();
        }

        public override ValidateResult IsValidate(Examinee item, BaseParamValidate baseParamValidate)
        {
            // Base errors come first, and the checks below only add to the same result, so several
            // errors can be reported at once.
            var result = base.IsValidate(item, baseParamValidate);

            // ReSharper disable once PossibleNullReferenceException
            var displaySettings = new ExamDisplayFormSettingsFactory(Convert.ToByte(CurrentUserInspectorate.RegionCode))
                .GetDisplayFormSettings();
            if (displaySettings.IsCustomExamModule.IsUsed)
            {
                if (!item.ExamClient_Id.HasValue)
                {
                    // The message names the field by its configured label, so it matches what the
                    // region's form shows.
                    result.AddError("Не заполнено поле " + displaySettings.NameExamClientField.Value);
                }
            }

            // Whitespace-only names fail the same as empty ones.
            if (String.IsNullOrWhiteSpace(item.FirstName))
            {
                result.AddError("Не заполнено поле Фамилия");
            }
            if (String.IsNullOrWhiteSpace(item.Name))
            {
                result.AddError("Не заполнено поле Имя");
            }
            
            return result;
        }

        protected override ResultSave SaveContext(Examinee item, ResultSave resultSave, QueryParamDeserialize queryParamDeserialize)
        {
            // Newness must be read before the base save, because the copy below uses item.Id after
            // that save and needs its own SaveChanges on the same unit of work.
            var itemIsNew = item.Id <= 0;

            var result = base.SaveContext(item, resultSave, queryParamDeserialize);


            // ReSharper disable once PossibleNullReferenceException
            var displaySettings =
                new ExamDisplayFormSettingsFactory(Convert.ToByte(CurrentUserInspectorate.RegionCode)).GetDisplayFormSettings();
            if (displaySettings.IsCustomExamModule.IsUsed)
            {
                // Only new records are touched, so an existing Inspection_Id is not overwritten
                // here on later edits.
                if (itemIsNew)
                {
                    item.Inspection_Id = item.Id;
                    uow.SaveChanges();
                }
            }

            return result;
        }

        protected override IGetItemForCreateStrategyFactory<Examinee> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new GetItemStrategy.ExamineeStrategy.ExamineeGetItemForCreateStrategyFactory(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        /// <summary>
        /// Virtual so a derived class can supply another child BLL; the one built here shares this
        /// class's rights and unit of work.
        /// </summary>
        protected virtual IAbstractCRUDBLL<ExamineeEducationDocument, ExamineeEducationDocumentQueryParam> GetExamineeEducationDocumentBLL()
        {
            return new ExamineeEducationDocumentBLL(_userRights, uow) { IsChangeWithoutSave = true, IsDeleteWithoutSave = true };
        }

        protected override PrepareItemResult<Examinee> GetNewItemWithMapping(Examinee jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            var result = base.GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);
	        if (result.IsSuccessPrepare)
	        {
		        // A Save request keeps the IsActive and Blocked values the base mapping produced;
		        // every other execute type resets the item to active and unblocked.
		        if (executeType != ExecuteType.Save)
		        {
			        result.Item.IsActive = true;
			        result.Item.Blocked = false;
		        }

		        // Changed and deleted education documents are read from the deserialized query
		        // under these two keys and applied to the item's EducationDocuments through the
		        // child BLL.
		        var examDocumentIdsChangedItems = new ChangeChildListInDomainObject<ExamineeEducationDocument, Examinee, ExamineeEducationDocumentQueryParam>("changedEducationDocument",
		                                                        "deletedEducationDocumentIds", GetExamineeEducationDocumentBLL(), queryParamDeserialize);
		        examDocumentIdsChangedItems.ChangeChildren(result, result.Item.EducationDocuments, "Examinee");

                // ReSharper disable once PossibleNullReferenceException
		        var displaySettings =
			        new ExamDisplayFormSettingsFactory(Convert.ToByte(CurrentUserInspectorate.RegionCode)).GetDisplayFormSettings();
                if (displaySettings.IsCustomExamModule.IsUsed)
                {
                    // ReSharper disable PossibleInvalidOperationException
                    if (!result.Item.ExamClient_Id.HasValue)
                    {
                        // A missing client is reported as a mapping error rather than thrown, and
                        // no number, login or group is derived.
                        result.AddError("Не указано учебное заведение");
                    }
                    else
                    {
                        IExamineeDAO examineeDAO = GetDAOFactory().GetDAO<ExamineeDAO, IExamineeDAO>();
                        // A number already on the item is kept; otherwise it is one past the
                        // client's current maximum, so a maximum of 41 gives 42.
                        result.Item.Number =
                            result.Item.Number ??
                            (examineeDAO.GetMaxNumber(result.Item.ExamClient_Id.Value) + 1);

                        // An existing password is kept; a new numeric one is generated only when there
                        // is none.
                        result.Item.Password = String.IsNullOrEmpty(result.Item.Password) ? ExamGeneratePasswordService.GeneratePassword(new Random(), true) : result.Item.Password;
                        
                        // The client's name is loaded only to build the login below.
                        var examClientDAO = GetDAOFactory().GetDAO<Exam_ExamClientDAO, IAbstractDAO<Exam_ExamClient>>();
                        // ReSharper disable once PossibleInvalidOperationException
                        string examClientName = examClientDAO.GetById(result.Item.ExamClient_Id.Value).Name;

                        int tempCode;
                        // The login is the number, a dash, then either the whole client name or,
                        // when the name ends in digits, only that trailing run of digits. Number
                        // 42 with client "Lyceum" gives "42-Lyceum"; with "School 17" it gives
                        // "42-17".
                        if (!int.TryParse(examClientName.Substring(examClientName.Length - 1, 1), out tempCode))
                            result.Item.Login = result.Item.Number + "-" + examClientName;
                        else
                        {
                            string st = "";
                            // Digits are peeled off the end one at a time and prepended to st, so
                            // their order is kept. The length check stops the loop on an all-digit
                            // name such as "305", leaving st as "305".
                            while (examClientName.Length > 0 && int.TryParse(examClientName.Substring(examClientName.Length - 1, 1), out tempCode))
                            {
                                st = examClientName.Substring(examClientName.Length - 1, 1) + st;
                                examClientName = examClientName.Substring(0, examClientName.Length - 1);
                            }
                            result.Item.Login = result.Item.Number + "-" + st;
                        }
                                
                        // The group is looked up from the same exam client.
                        result.Item.Group_Id = examineeDAO.GetGroupGOSTEHNADZOR(result.Item.ExamClient_Id.Value);
                    }
                }
	        }

	        return result;
        }
    }
}
