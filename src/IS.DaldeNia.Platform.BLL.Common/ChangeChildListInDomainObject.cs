using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.BLL.Infrastructure;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Platform.BLL.Common
{
    /// <summary>
    /// Изменение дочерних объектов, переданных рядом с родителем: изменённые под одним именем,
    /// идентификаторы удалённых под другим
    /// </summary>
    public class ChangeChildListInDomainObject<TChild, TParent, TChildParam> where TChildParam : BaseQueryParam
    {
        private string _changedName;
        private string _deletedIdsName;
        private IAbstractCRUDBLL<TChild, TChildParam> _childBLL;
        private QueryParamDeserialize _queryParamDeserialize;

        public ChangeChildListInDomainObject(string changedName, string deletedIdsName, IAbstractCRUDBLL<TChild, TChildParam> childBLL, QueryParamDeserialize queryParamDeserialize)
        {
            _changedName = changedName;
            _deletedIdsName = deletedIdsName;
            _childBLL = childBLL;
            _queryParamDeserialize = queryParamDeserialize;
        }

        /// <summary>
        /// Каждый изменённый объект получает родителя и сохраняется (новый, с Id не больше 0, добавляется
        /// и через ссылку на родителя входит в его коллекцию); удалённые удаляются и уходят из коллекции.
        /// Ошибки дочерних объектов становятся ошибками родителя
        /// </summary>
        public void ChangeChildren(PrepareItemResult<TParent> parentResult, ICollection<TChild> children, string parentPropertyName)
        {
            foreach (TChild child in _queryParamDeserialize.Get<List<TChild>>(_changedName) ?? new List<TChild>())
            {
                typeof(TChild).GetProperty(parentPropertyName).SetValue(child, parentResult.Item);
                ExecuteType executeType = GetId(child) <= 0 ? ExecuteType.AddItem : ExecuteType.Edit;
                _childBLL.Save(child, executeType, _queryParamDeserialize).Errors.ForEach(parentResult.AddError);
            }
            foreach (long id in _queryParamDeserialize.Get<List<long>>(_deletedIdsName) ?? new List<long>())
            {
                _childBLL.Delete(id).Errors.ForEach(parentResult.AddError);
                children.Remove(children.FirstOrDefault(x => GetId(x) == id));
            }
        }

        private static long GetId(TChild child)
        {
            return (long)typeof(TChild).GetProperty("Id").GetValue(child);
        }
    }
}
