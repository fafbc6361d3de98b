using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.NSI;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Класс проверки прав доступа к Exam_User
    /// </summary>
    public class ExamUserValidateRightItem : ICheckRightItem
    {
        /// <summary>
        /// Процедура проверки прав доступа к Exam_User
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="inspector"></param>
        /// <param name="item"></param>
        /// <param name="itemInspectorate_Id"></param>
        /// <returns></returns>
        public bool CheckInspectorateCRUDRights<T>(Inspector inspector, T item, out long? itemInspectorate_Id)
        {
            var result = false;
            itemInspectorate_Id = null;
            // Any other type throws instead of returning false. itemInspectorate_Id is always null
            // on return.
            if (!(item is Exam_User))
            {
                throw new Exception("Объект проверки прав не является Exam_User");
            }

            // An exam user must belong to a client. Unlike the Examinee check, a missing client id
            // is an error here.
            if ((item as Exam_User).ExamClient_Id == null)
            {
                throw new Exception("Отсутствует идентификатор учебного заведения");
            }

            // A new UnitOfWork is opened on every call, outside any caller's unit of work.
            List<Exam_ExamClient> exam_ExamClients = new Exam_ExamClientDAO(new UnitOfWork(false)).GetForInspector(inspector.Id, false);
            // Access is granted only when the user's client is among the inspector's clients. If
            // two entries share the id, SingleOrDefault throws.
            if (exam_ExamClients != null && exam_ExamClients.SingleOrDefault(x => x.Id == (item as Exam_User).ExamClient_Id) != null)
                result = true;

            return result;
        }

        /// <summary>
        /// Процедура возвращающая текст ошибки проверки прав доступа к Exam_User
        /// </summary>
        /// <returns></returns>
        public string GetErrorMessage()
        {
            return "Отсутствуют права на редактирование, удаление начисления";
        }
    }
}
