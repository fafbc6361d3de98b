/*
 * Decides whether an inspector may change an Examinee by checking that the examinee's exam client
 * is among those the injected exam-client DAO returns for that inspector. An examinee without an
 * exam client is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.NSI;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.DAL.NSI;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Класс проверки прав доступа к Examinee
    /// </summary>
    public class ExamineeValidateRightItem : ICheckRightItem
    {
        /// <summary>
        /// Процедура проверки прав доступа к Examinee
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
            // Any other type throws instead of returning false.
            if (!(item is Examinee))
            {
                throw new Exception("Объект проверки прав не является Examinee");
            }
            // An examinee with no exam client is allowed without a lookup.
            if ((item as Examinee).ExamClient_Id != null)
            {
                List<Exam_ExamClient> exam_ExamClients = _exam_ExamClientDAO.GetForInspector(inspector.Id, false);
                // Access is granted only when the inspector's list contains the examinee's client
                // id; SingleOrDefault throws if that id occurs more than once.
                if (exam_ExamClients != null && exam_ExamClients.SingleOrDefault(x => x.Id == (item as Examinee).ExamClient_Id) != null)
                    result = true;
            }
            else
                result = true;
            // itemInspectorate_Id stays null on every path that returns.
            return result;
        }

        /// <summary>
        /// Процедура возвращающая текст ошибки проверки прав доступа к Examinee
        /// </summary>
        /// <returns></returns>
        public string GetErrorMessage()
        {
            return "Отсутствуют права на редактирование, удаление экзаменуемого";
        }


        private IExam_ExamClientDAO _exam_ExamClientDAO;

        public ExamineeValidateRightItem(IExam_ExamClientDAO exam_ExamClientDAO)
        {
            _exam_ExamClientDAO = exam_ExamClientDAO;
        }
    }
}
