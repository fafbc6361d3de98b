/*
 * Handles an examinee's education documents through the shared CRUD pipeline, reading, listing and
 * writing them with ExamineeEducationDocumentDAO. Adding an item goes through a dedicated strategy
 * registered at construction. New items come from a factory that is given the current inspector
 * and inspectorate, and validation requires a document type. ExamineeBLL builds this class as the
 * child handler for its documents.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Core.Configuration;

namespace IS.DaldeNia.BLL.Exam
{
    public class ExamineeEducationDocumentBLL : AbstractCRUDBLL<ExamineeEducationDocument, ExamineeEducationDocumentQueryParam>
    {
        public ExamineeEducationDocumentBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new Validate.ExamineeEducationDocumentValidateRightItem())
        {
            // Because the AddItem strategy is replaced in the constructor, every AddItem request
            // on this instance uses it; it receives the CRUD DAO and the same unit of work.
            GetItemStrategyFactory().ReplaceStrategy(ExecuteType.AddItem, new GetItemStrategy.ExamineeEducationDocumentAddItemStrategy(GetCRUDDAO(), uow));
        }

        public override IAbstractDAO<ExamineeEducationDocument> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<ExamineeEducationDocumentDAO, IAbstractDAO<ExamineeEducationDocument>>();
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<ExamineeEducationDocumentDAO, IAbstractGetAllDAO>();
        }

        public override ValidateResult IsValidate(ExamineeEducationDocument item, BaseParamValidate baseParamValidate)
        {
            var result = base.IsValidate(item, baseParamValidate);

            // A type made only of whitespace counts as missing, and base errors stay in the result
            // alongside this one.
            if (String.IsNullOrWhiteSpace(item.Type))
            {
                result.AddError("Выберите тип документа");
            }
            
            return result;
        }

        protected override IGetItemForCreateStrategyFactory<ExamineeEducationDocument> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new CreateStrategy.ExamineeEducationDocumentStrategy.ExamineeEducationDocumentGetItemForCreateStrategyFactory(uow,
                param, CurrentUserInspector, CurrentUserInspectorate);
        }
    }
}
