/*
 * Decides rights by reading the object's Inspectorate_Id by reflection and comparing it with the
 * inspector's inspectorate.
 */
using System.Reflection;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.BLL.Validate
{
    /// <summary>
    /// Проверка прав по инспекции объекта: объект без инспекции, объект своей инспекции
    /// или инспектор главной инспекции
    /// </summary>
    public class BaseValidateRightItem : ICheckRightItem
    {
        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id)
        {
            // A null object or a type without Inspectorate_Id counts as having no inspectorate, so
            // the check passes; the property must hold a long or long? for the cast.
            PropertyInfo property = item == null ? null : item.GetType().GetProperty("Inspectorate_Id");
            itemInspectorate_Id = property == null ? null : (long?)property.GetValue(item);
            // Example: an inspector of inspectorate 5 may change objects with Inspectorate_Id 5 or
            // none, but one with 7 only if inspectorate 5 is main.
            return !itemInspectorate_Id.HasValue || itemInspectorate_Id == inspector.Inspectorate_Id || inspector.Inspectorate.IsMain;
        }

        public string GetErrorMessage()
        {
            return "Отсутствуют права на изменение записи другой инспекции";
        }
    }
}
