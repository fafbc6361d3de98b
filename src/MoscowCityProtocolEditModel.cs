/*
 * Implements IProtocolEditFactory for exam protocols. It pre-fills a new protocol from the current
 * inspector's data and turns the category flags of a certificate-issue statement into a list of
 * type ids and into a text line. After an exam has been inserted, it copies the generated ids into
 * the Inspection_* fields of the exam, its examinee-exam links and their examinees. The DAOs are
 * supplied through the constructor and kept in private fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Exam
{
    /// <summary>
    /// Оператор логики для редактирования и создания Экзамена и редактирования Выдачи свидетельств для прважносеков по городу Москве
    /// </summary>
    public class MoscowCityProtocolEditModel:IProtocolEditFactory
    {
        /// <summary>
        /// Protocol model for Moscow city: same prefill as the Tula model, but without ExamPlace,
        /// and categories come from statement flags.
        /// </summary>
        private IExamDAO _examDAO;
        private IExam_ExamClientDAO _exam_ExamClientDAO;
        private IExamineeExamDAO _examineeExamDAO;

        public MoscowCityProtocolEditModel(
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
        /// protocol number and a starting status. An exam client is chosen only when an inspector
        /// id is given; otherwise ExamClient_Id is left as it was.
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
                // Takes the first client by FullName among those returned for the inspector (given
                // "Beta" and "Alpha", Alpha is chosen). When none is returned, ExamClient_Id
                // becomes null.
                Exam_ExamClient exam_ExamClient = _exam_ExamClientDAO.GetForInspector(inspector_Id.Value, isMain).OrderBy(x => x.FullName).FirstOrDefault();
                item.ExamClient_Id = exam_ExamClient?.Id;
            }

            return item;
        }

        /// <summary>
        /// Получить список типов из заявки
        /// </summary>
        /// <returns></returns>
        public List<long> GetListTypeIdsByStatement(IS.DaldeNia.Core.Data.EPGUCertificateIssueStatement statement)
        {
            // Each flag adds fixed ids in flag order; B through F each add two. For example, AI
            // and C set gives [1, 3, 12], and no flags gives an empty list.
            List<long> result = new List<long>();
            if (statement.AI) result.Add(1);
            if (statement.AII) result.Add(7);
            if (statement.AIII) result.Add(8);
            if (statement.AIV) result.Add(9);
            if (statement.B) { result.Add(2); result.Add(11);}
            if (statement.C) { result.Add(3); result.Add(12); }
            if (statement.D) { result.Add(4); result.Add(13); }
            if (statement.E) { result.Add(5); result.Add(14); }
            if (statement.F) { result.Add(10); result.Add(15); }

            return result;
        }

        public void ModificateAfterInsert(IS.DaldeNia.Core.Data.Exam item, UnitOfWorkBase uow)
        {
            // Needs the Id produced by the insert. Every examinee-exam link of this exam copies
            // its Exam_Id, Examinee_Id and own Id into the Inspection fields. Each link's Examinee
            // must be non-null, or the lambda throws.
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
            // Each set flag appends its code and a space, so AI and B give "AI B " with a trailing
            // space, and no flags give an empty string.
            string result = "";

            if (ePGUCertificateIssueStatement.AI)
                result += "AI ";
            if (ePGUCertificateIssueStatement.AII)
                result += "AII ";
            if (ePGUCertificateIssueStatement.AIII)
                result += "AIII ";
            if (ePGUCertificateIssueStatement.AIV)
                result += "AIV ";
            if (ePGUCertificateIssueStatement.B)
                result += "B ";
            if (ePGUCertificateIssueStatement.C)
                result += "C ";
            if (ePGUCertificateIssueStatement.D)
                result += "D ";
            if (ePGUCertificateIssueStatement.E)
                result += "E ";
            if (ePGUCertificateIssueStatement.F)
                result += "F ";

            return result;
        }
    }
}
