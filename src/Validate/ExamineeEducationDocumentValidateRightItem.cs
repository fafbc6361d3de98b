using System;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.Validate;

namespace IS.DaldeNia.BLL.Exam.Validate
{
    /// <summary>
    /// Класс проверки прав доступа к ExamineeEducationDocument
    /// </summary>
    public class ExamineeEducationDocumentValidateRightItem : ICheckRightItem
    {
        /// <summary>
        /// Процедура возвращает ошибку при ошибки проверки прав доступа к ExamineeEducationDocument
        /// </summary>
        /// <returns></returns>
        public string GetErrorMessage()
        {
            return "Отсутствуют права за записи Документ об образовании экзаменуемого";
        }

        /// <summary>
        /// Процедура проверки прав доступа к ExamineeEducationDocument
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="inspector"></param>
        /// <param name="item"></param>
        /// <param name="itemInspectorate_Id"></param>
        /// <returns></returns>
        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id)
        {
            itemInspectorate_Id = null;
            // Any other type throws. Rights are never checked on the document itself.
            if (!(item is ExamineeEducationDocument))
            {
                throw new Exception("Объект для проверки прав не является статьей \"Экзаменуемый\"");
            }
            // The check is delegated to the base rule for the document's Examinee, and
            // itemInspectorate_Id comes from that call. A null Examinee is passed on as null.
            return new BaseValidateRightItem().CheckInspectorateCRUDRights<Examinee>(inspector, (item as ExamineeEducationDocument).Examinee, out itemInspectorate_Id);
        }
    }
}
