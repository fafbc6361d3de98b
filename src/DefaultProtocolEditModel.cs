/*
 * Fills a new exam protocol with inspectorate and inspector details and a protocol number issued
 * by the exam DAO. It also derives exam type ids from the Categories text of a statement's
 * education documents. The three DAOs arrive through the constructor and are kept for the model's
 * lifetime. Type ids come from searching each document's text for category markers, so the result
 * depends on substrings rather than on a parsed list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Модель работы с протоколом экзаменов по умолчанию
    /// </summary>
    public class DefaultProtocolEditModel : IProtocolEditFactory
    {
        /// <summary>
        /// Data access objects passed in by the caller, for example ProtocolEditFactory, and stored
        /// without null checks.
        /// </summary>
        private IExamDAO _examDAO;
        private IExam_ExamClientDAO _exam_ExamClientDAO;
        private IExamineeExamDAO _examineeExamDAO;

        /// <summary>
        /// Конструктор класса DefaultProtocolEditModel
        /// </summary>
        /// <param name="examDAO"></param>
        /// <param name="exam_ExamClientDAO"></param>
        /// <param name="examineeExamDAO"></param>
        public DefaultProtocolEditModel(IExamDAO examDAO, IExam_ExamClientDAO exam_ExamClientDAO, IExamineeExamDAO examineeExamDAO)
        {
            _examDAO = examDAO;
            _exam_ExamClientDAO = exam_ExamClientDAO;
            _examineeExamDAO = examineeExamDAO;
        }

        /// <summary>
        /// Процедура начального заполнения протокола
        /// </summary>
        /// <returns></returns>
        public IS.DaldeNia.Core.Data.Exam StartInitialize(IS.DaldeNia.Core.Data.Exam item, long? inspectorate_Id, string inspectorateName, int inspectorateCode, string inspectorFIO, string inspectorPost, long? inspector_Id, bool isMain, byte regionCode)
        {
            item.Inspectorate_Id = inspectorate_Id;
            item.InspectorateName = inspectorateName;
            item.InspectorFIO = inspectorFIO;
            item.InspectorPost = inspectorPost;
            item.Inspector_Id = inspector_Id;
            // The date and time of the call in local time; the number below is requested for the
            // current calendar year.
            item.ProtocolDate = DateTime.Now;
            // The DAO computes the number from the year, inspectorate id, inspectorate code and
            // region code; inspectorateCode and regionCode take part only here.
            item.ProtocolNumber = _examDAO.GetExamNumber(DateTime.Today.Year, inspectorate_Id, inspectorateCode, regionCode);
            return item;
        }

        /// <summary>
        /// Процедура получения списка идентификаторов видов экзаменов по документам об образовании из заявления
        /// </summary>
        /// <param name="statement"></param>
        /// <returns></returns>
        public List<long> GetListTypeIdsByStatement(EPGUCertificateIssueStatement statement)
        {
            // Each id is added at most once, checked with Contains, so the list keeps first-seen
            // order across all documents. Example: documents "AII B" then "AI" give [7, 2, 11, 1].
            List<long> result = new List<long>();
            // A null or empty document list yields an empty result; the statement itself is
            // dereferenced without a check.
            if (statement.EPGUEducationDocument != null && statement.EPGUEducationDocument.Count > 0)
            {
                foreach (EPGUEducationDocument document in statement.EPGUEducationDocument)
                {
                    // A document without categories adds nothing and does not stop the loop.
                    if (document.Categories == null)
                        continue;

                    string categories = document.Categories;

                    if (Regex.IsMatch(categories, "AI(?![IV])"))
                    {
                        if (!result.Contains(1))
                            result.Add(1);
                    }

                    if (Regex.IsMatch(categories, "AII(?!I)"))
                    {
                        if (!result.Contains(7))
                            result.Add(7);
                    }

                    if (categories.IndexOf("AIII") != -1 && !result.Contains(8))
                        result.Add(8);

                    if (categories.IndexOf("AIV") != -1 && !result.Contains(9))
                        result.Add(9);

                    // Any B anywhere in the text maps to two ids, 2 and 11; C, D, E and F below
                    // follow the same pattern with the pairs 3/12, 4/13, 5/14 and 10/15.
                    if (categories.IndexOf("B") != -1)
                    {
                        if (!result.Contains(2))
                            result.Add(2);
                        if (!result.Contains(11))
                            result.Add(11);
                    }

                    if (categories.IndexOf("C") != -1)
                    {
                        if (!result.Contains(3))
                            result.Add(3);
                        if (!result.Contains(12))
                            result.Add(12);
                    }

                    if (categories.IndexOf("D") != -1)
                    {
                        if (!result.Contains(4))
                            result.Add(4);
                        if (!result.Contains(13))
                            result.Add(13);
                    }

                    if (categories.IndexOf("E") != -1)
                    {
                        if (!result.Contains(5))
                            result.Add(5);
                        if (!result.Contains(14))
                            result.Add(14);
                    }

                    if (categories.IndexOf("F") != -1)
                    {
                        if (!result.Contains(10))
                            result.Add(10);
                        if (!result.Contains(15))
                            result.Add(15);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Процедура изменения протокола после добавления
        /// </summary>
        /// <param name="item"></param>
        /// <param name="uow"></param>
        public void ModificateAfterInsert(IS.DaldeNia.Core.Data.Exam item, UnitOfWorkBase uow)
        {
        }

        /// <summary>
        /// Процедура получения строки категорий по заявлению
        /// </summary>
        /// <param name="ePGUCertificateIssueStatement"></param>
        /// <returns></returns>
        public string GetStringCategoriesByStatement(EPGUCertificateIssueStatement ePGUCertificateIssueStatement)
        {
            // Returns null for every statement.
            return null;
        }
    }
}
