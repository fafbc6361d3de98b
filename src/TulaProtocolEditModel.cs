/*
 * Implements IProtocolEditFactory for exam protocols. It pre-fills a new protocol from the current
 * inspector and the chosen exam client, including the exam place. Category type ids are found by
 * scanning the Categories text of every education document attached to the statement, with
 * duplicates suppressed across documents. After an exam is inserted, its generated ids are copied
 * into the Inspection_* fields of the exam, its examinee-exam links and their examinees. The
 * category-text method returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Оператор логики для редактирования и создания Экзамена и редактирования Выдачи свидетельств для прважносеков по Тульской области
    /// </summary>
    public class TulaProtocolEditModel:IProtocolEditFactory
    {
        private IExamDAO _examDAO;
        private IExam_ExamClientDAO _exam_ExamClientDAO;
        private IExamineeExamDAO _examineeExamDAO;

        public TulaProtocolEditModel(
            IExamDAO examDAO,
            IExam_ExamClientDAO exam_ExamClientDAO,
            IExamineeExamDAO examineeExamDAO
            )
        {
            _examDAO = examDAO;
            _exam_ExamClientDAO = exam_ExamClientDAO;
            _examineeExamDAO = examineeExamDAO;
        }

        /// <summary>
        /// Sets the inspectorate and inspector fields, the current local time, a fixed placeholder
        /// number and a starting status. Client and place are filled only when an inspector id is
        /// given.
        /// </summary>
        public IS.DaldeNia.Core.Data.Exam StartInitialize(IS.DaldeNia.Core.Data.Exam item, long? inspectorate_Id, string inspectorateName, int inspectorateCode, string inspectorFIO, string inspectorPost, long? inspector_Id, bool isMain, byte regionCode)
        {
            item.Inspectorate_Id = inspectorate_Id;
            item.InspectorateName = inspectorateName;
            item.InspectorFIO = inspectorFIO;
            item.InspectorPost = inspectorPost;
            item.Inspector_Id = inspector_Id;
            item.ProtocolDate = DateTime.Now;
            item.ProtocolNumber = "Автозаполнение";
            item.Status = "Формирование протокола";
            if (inspector_Id.HasValue)
            {
                // Takes the first client ordered by FullName. If the inspector has none, both
                // ExamClient_Id and ExamPlace become null.
                Exam_ExamClient exam_ExamClient = _exam_ExamClientDAO.GetForInspector(inspector_Id.Value, isMain).OrderBy(x => x.FullName).FirstOrDefault();
                item.ExamClient_Id = exam_ExamClient?.Id;
                item.ExamPlace = exam_ExamClient?.Address;
            }

            return item;
        }

        /// <summary>
        /// Получить список типов из заявки
        /// </summary>
        /// <returns></returns>
        public List<long> GetListTypeIdsByStatement(IS.DaldeNia.Core.Data.EPGUCertificateIssueStatement statement)
        {
            // The list stays empty when the statement has no documents or every Categories value
            // is null.
            List<long> result = new List<long>();

            if (statement.EPGUEducationDocument != null && statement.EPGUEducationDocument.Count > 0)
            {
                foreach (IS.DaldeNia.Core.Data.EPGUEducationDocument ePGUEducationDocument in statement.EPGUEducationDocument)
                {
                    if (ePGUEducationDocument.Categories != null)
                    {
                        if (Regex.IsMatch(ePGUEducationDocument.Categories, "AI(?![IV])"))
                            if (!result.Contains(1))
                                result.Add(1);
                        // Any "AII" that is not the start of "AIII" counts: "AII C" gives 7,
                        // "AIII" gives 8 only, "AIII AII" both.
                        if (Regex.IsMatch(ePGUEducationDocument.Categories, "AII(?!I)"))
                            if (!result.Contains(7))
                                result.Add(7);
                        // A plain substring search, so "AIII" anywhere in the text adds 8.
                        if (ePGUEducationDocument.Categories.IndexOf("AIII") != -1)
                            if (!result.Contains(8))
                                result.Add(8);
                        if (ePGUEducationDocument.Categories.IndexOf("AIV") != -1)
                            if (!result.Contains(9))
                                result.Add(9);
                        // Any B anywhere in the text adds 2 and 11; C, D, E and F below work the
                        // same way with their own id pairs. For example, documents "AI B" and "B
                        // C" give [1, 2, 11, 3, 12], and the second B adds nothing new.
                        if (ePGUEducationDocument.Categories.IndexOf("B") != -1)
                        {
                            if (!result.Contains(2))
                                result.Add(2);
                            if (!result.Contains(11))
                                result.Add(11);
                        }
                        if (ePGUEducationDocument.Categories.IndexOf("C") != -1)
                        {
                            if (!result.Contains(3))
                                result.Add(3);
                            if (!result.Contains(12))
                                result.Add(12);
                        }
                        if (ePGUEducationDocument.Categories.IndexOf("D") != -1)
                        {
                            if (!result.Contains(4))
                                result.Add(4);
                            if (!result.Contains(13))
                                result.Add(13);
                        }
                        if (ePGUEducationDocument.Categories.IndexOf("E") != -1)
                        {
                            if (!result.Contains(5))
                                result.Add(5);
                            if (!result.Contains(14))
                                result.Add(14);
                        }
                        if (ePGUEducationDocument.Categories.IndexOf("F") != -1)
                        {
                            if (!result.Contains(10))
                                result.Add(10);
                            if (!result.Contains(15))
                                result.Add(15);
                        }
                    }
                }
            }            

            return result;
        }

        public void ModificateAfterInsert(IS.DaldeNia.Core.Data.Exam item, UnitOfWorkBase uow)
        {
            // Needs the Id produced by the insert. Each examinee-exam link copies its Exam_Id,
            // Examinee_Id and own Id into the Inspection fields, and each link's Examinee must be
            // non-null.
            item.Inspection_Id = item.Id;

            _examineeExamDAO.GetExamineeExamByExamId(item.Id)
                .ForEach(x =>
                {
                    x.InspectionExam_Id = x.Exam_Id;
                    x.InspectionExaminee_Id = x.Examinee_Id;
                    x.Inspection_Id = x.Id;
                    x.Examinee.Inspection_Id = x.Examinee.Id;
                });
        }

        /// <summary>
        /// Вернуть строку данных по заявлению
        /// </summary>
        /// <returns></returns>
        public string GetStringCategoriesByStatement(IS.DaldeNia.Core.Data.EPGUCertificateIssueStatement ePGUCertificateIssueStatement)
        {
	        // Returns null rather than a string, so callers of this model receive null for the
	        // category text.
	        return null;
        }
    }
}
