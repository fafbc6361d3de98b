/*
 * Shortens AbstractCRUDBLL for entities whose lists need only BaseQueryParam; both constructors
 * pass straight through to it.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Логика чтения, создания, сохранения и удаления объектов с базовыми параметрами списка
    /// </summary>
    public abstract class AbstractCRUDBLL<T> : AbstractCRUDBLL<T, BaseQueryParam> where T : class, new()
    {
        public AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }

        /// <summary>
        /// Use this one to replace the default BaseValidateRightItem rights check.
        /// </summary>
        public AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem) : base(userRights, uow, checkRightItem)
        {
        }
    }
}
