/*
 * Drives saving and deleting for one entity type with inspectorate rights checks. Save maps the
 * incoming object onto one supplied by the strategy for the execute type, then runs IsValidate,
 * then the rights check, then SaveContext, stopping at the first stage that fails. Delete loads by
 * id, checks rights and removes the row. Every failure is reported through ResultSave errors. The
 * strategy factory is created once per instance and kept, and the two WithoutSave flags decide
 * whether this object calls SaveChanges itself.
 */
using System.Collections.Generic;
using System.Reflection;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.BLL.Infrastructure;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Логика чтения, создания, сохранения и удаления объектов с проверкой прав
    /// </summary>
    public abstract class AbstractCRUDBLL<T, TParam> : BaseBLL<T>, IAbstractCRUDBLL<T, TParam> where T : class, new() where TParam : BaseQueryParam
    {
        private ICheckRightItem _checkRightItem;
        /// <summary>
        /// Built lazily so the abstract GetCRUDDAO is not called from the constructor.
        /// </summary>
        private ItemStrategyFactory<T> _itemStrategyFactory;

        /// <summary>
        /// Without an explicit checker, BaseValidateRightItem decides rights.
        /// </summary>
        public AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow) : this(userRights, uow, new BaseValidateRightItem())
        {
        }

        public AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem) : base(userRights, uow)
        {
            _checkRightItem = checkRightItem;
        }

        /// <summary>
        /// Изменения не сохраняются в базу: их сохранит родительский объект
        /// </summary>
        public bool IsChangeWithoutSave { get; set; }

        /// <summary>
        /// Удаление не сохраняется в базу: его сохранит родительский объект
        /// </summary>
        public bool IsDeleteWithoutSave { get; set; }

        /// <summary>
        /// Each subclass supplies the DAO used to create, load and delete its entities.
        /// </summary>
        public abstract IAbstractDAO<T> GetCRUDDAO();

        protected ItemStrategyFactory<T> GetItemStrategyFactory()
        {
            if (_itemStrategyFactory == null)
            {
                // Keeping the first instance lets strategies replaced through ReplaceStrategy
                // apply to every later save of this object.
                _itemStrategyFactory = new ItemStrategyFactory<T>(GetCRUDDAO(), uow);
            }
            return _itemStrategyFactory;
        }

        protected virtual IGetItemForCreateStrategyFactory<T> GetCreateItemStrategyFactory(ICreateParam param)
        {
            return new GetItemForCreateStrategyFactory<T>(uow, param, CurrentUserInspector, CurrentUserInspectorate);
        }

        /// <summary>
        /// Accepts everything by default; overrides add rules, and any error they return stops Save
        /// before the rights check.
        /// </summary>
        public virtual ValidateResult IsValidate(T item, BaseParamValidate baseParamValidate)
        {
            return new ValidateResult();
        }

        /// <summary>
        /// Стратегия вида сохранения даёт объект, на который переносятся все значения и строки
        /// переданного объекта, кроме Id
        /// </summary>
        protected virtual PrepareItemResult<T> GetNewItemWithMapping(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            PrepareItemResult<T> result = new PrepareItemResult<T>();
            // Add strategies create a new item through the DAO, edit strategies load the stored
            // row by the Id of jsonItem.
            result.Item = GetItemStrategyFactory().GetStrategy(executeType).GetItem(jsonItem);
            // A null item, as when an edit names an Id that is not stored, ends preparation with
            // an error.
            if (result.Item == null)
            {
                result.AddError("Запись не найдена");
                return result;
            }
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                // Only value-type and string properties are copied, so navigation properties and
                // child lists are ignored; for example, Name and a nullable Inspectorate_Id are
                // copied, a child collection is not. Id is skipped so the target keeps its own
                // key.
                if (property.Name == "Id" || !property.CanWrite || !(property.PropertyType.IsValueType || property.PropertyType == typeof(string)))
                    continue;
                object value = property.GetValue(jsonItem);
                // Properties whose values already match are not assigned, so an edit sets only the
                // properties that differ.
                if (!Equals(property.GetValue(result.Item), value))
                    property.SetValue(result.Item, value);
            }
            return result;
        }

        protected virtual ResultSave SaveContext(T item, ResultSave resultSave, QueryParamDeserialize queryParamDeserialize)
        {
            // With IsChangeWithoutSave the changes stay pending in the unit of work until another
            // call to SaveChanges writes them.
            if (!IsChangeWithoutSave)
            {
                uow.SaveChanges();
            }
            resultSave.IsSaved = true;
            // Read after SaveChanges so any key set during saving is returned.
            resultSave.Id = (long)typeof(T).GetProperty("Id").GetValue(item);
            return resultSave;
        }

        public T GetById(long id)
        {
            return GetCRUDDAO().GetById(id);
        }

        public T GetItemForCreate(ICreateParam param)
        {
            // Subclasses can swap how the create-form object is built by overriding
            // GetCreateItemStrategyFactory.
            return GetCreateItemStrategyFactory(param).GetItemForCreate();
        }

        /// <summary>
        /// Подготовка, проверка, права и сохранение; первая ошибка останавливает сохранение
        /// </summary>
        public ResultSave Save(T item, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            ResultSave resultSave = new ResultSave();
            PrepareItemResult<T> prepare = GetNewItemWithMapping(item, executeType, queryParamDeserialize);
            if (!prepare.IsSuccessPrepare)
            {
                resultSave.Errors.AddRange(prepare.Errors);
                return resultSave;
            }
            ValidateResult validate = IsValidate(prepare.Item, new BaseParamValidate { ExecuteType = executeType });
            if (!validate.IsValid)
            {
                resultSave.Errors.AddRange(validate.Errors);
                return resultSave;
            }
            // Rights are checked on the mapped item, so the inspectorate compared is the incoming
            // value copied in the mapping, not the stored one.
            if (!CheckRights(prepare.Item, resultSave))
            {
                return resultSave;
            }
            return SaveContext(prepare.Item, resultSave, queryParamDeserialize);
        }

        public ResultSave Delete(long id)
        {
            ResultSave resultSave = new ResultSave();
            T item = GetById(id);
            if (!CheckRights(item, resultSave))
            {
                return resultSave;
            }
            // With IsDeleteWithoutSave the removal stays pending until SaveChanges is called
            // elsewhere.
            GetCRUDDAO().Delete(item);
            if (!IsDeleteWithoutSave)
            {
                uow.SaveChanges();
            }
            resultSave.IsSaved = true;
            // The requested id is returned as the id of the removed record.
            resultSave.Id = id;
            return resultSave;
        }

        private bool CheckRights(T item, ResultSave resultSave)
        {
            long? itemInspectorate_Id;
            // The first check loads CurrentUserInspector, which may cost a database query.
            if (_checkRightItem.CheckInspectorateCRUDRights(CurrentUserInspector, item, out itemInspectorate_Id))
            {
                return true;
            }
            // The checker's message is the single error added when rights are refused.
            resultSave.Errors.Add(_checkRightItem.GetErrorMessage());
            return false;
        }
    }
}
