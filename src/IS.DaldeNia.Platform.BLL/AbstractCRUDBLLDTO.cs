/*
 * Lets callers work with DTOs on top of a domain logic object. Reads fetch domain objects and map
 * them to DTOs; Save maps a DTO back, fills in the fields the DTO lacks from the stored row and
 * passes the result on as Add or Edit. CreateDomainBLL builds a fresh domain logic object for each
 * call, so no state carries over between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Логика над DTO поверх логики объекта; сохранённый DTO меняет только переносимые им поля
    /// </summary>
    public abstract class AbstractCRUDBLLDTO<TDTO, T, TParam> where TParam : BaseQueryParam
    {
        protected List<UserRights> userRights;
        protected UnitOfWorkBase uow;

        public AbstractCRUDBLLDTO(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            this.userRights = userRights;
            this.uow = uow;
        }

        public abstract T MappingToDomainObject(TDTO item);

        public abstract TDTO MappingToDTO(T item);

        protected abstract IAbstractCRUDBLL<T, TParam> CreateDomainBLL();

        public List<TDTO> GetAll(TParam param)
        {
            // Filtering and sorting come from the domain GetAll; mapping runs in memory on the
            // returned list.
            return CreateDomainBLL().GetAll(param).Select(MappingToDTO).ToList();
        }

        public TDTO GetById(long id)
        {
            T item = CreateDomainBLL().GetById(id);
            // A missing id gives the default DTO without calling the mapper.
            return item == null ? default(TDTO) : MappingToDTO(item);
        }

        /// <summary>
        /// Новый DTO добавляется; у сохранённого поля, которых нет в DTO, берутся из базы
        /// </summary>
        public ResultSave Save(TDTO item, QueryParamDeserialize queryParamDeserialize)
        {
            IAbstractCRUDBLL<T, TParam> domainBLL = CreateDomainBLL();
            T domainItem = MappingToDomainObject(item);
            long id = (long)typeof(T).GetProperty("Id").GetValue(domainItem);
            // An Id of zero or below means a new object, the same rule
            // ChangeChildListInDomainObject uses.
            if (id <= 0)
            {
                return domainBLL.Save(domainItem, ExecuteType.Add, queryParamDeserialize);
            }
            T stored = domainBLL.GetById(id);
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                // Example: if T has Name and Inspectorate_Id but the DTO has only Name,
                // Inspectorate_Id comes from the stored row and Name from the DTO. With no stored
                // row nothing is copied, and the Edit save then reports the record as not found.
                if (stored != null && property.CanWrite && typeof(TDTO).GetProperty(property.Name) == null)
                    property.SetValue(domainItem, property.GetValue(stored));
            }
            // The edit mapping then copies the value and string properties of this merged object
            // onto the stored one.
            return domainBLL.Save(domainItem, ExecuteType.Edit, queryParamDeserialize);
        }
    }
}
