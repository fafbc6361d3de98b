/*
 * Allows a change only when the inspector's inspectorate is main, whatever the object holds.
 */
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Platform.BLL.Validate
{
    /// <summary>
    /// Проверка прав: изменять может только инспектор главной инспекции
    /// </summary>
    public class OnlyMainInspectorateValidateRightItem : ICheckRightItem
    {
        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id)
        {
            // Nothing is read from the object, so the out value is always null.
            itemInspectorate_Id = null;
            return inspector.Inspectorate.IsMain;
        }

        public string GetErrorMessage()
        {
            return "Изменение доступно только главной инспекции";
        }
    }
}
