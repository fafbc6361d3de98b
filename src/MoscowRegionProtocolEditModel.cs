/*
 * Prepares exam protocols with a fixed placeholder number and a starting status, and assigns the
 * inspector's exam client whose name sorts first. Exam type ids and a category summary both come
 * from the statement's theory and practice flags rather than from education documents. After the
 * exam is inserted, ModificateAfterInsert copies ids into the Inspection_* fields of the exam, its
 * examinee-exam rows and their examinees, so it needs the exam's Id to be set. The exam-client DAO
 * serves StartInitialize, and the examinee-exam DAO serves the after-insert step.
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
    /// Модель работы с протоколом экзаменов для Московской области
    /// </summary>
    public class MoscowRegionProtocolEditModel : IProtocolEditFactory
    {
        private IExamDAO _examDAO;
        private IExam_ExamClientDAO _exam_ExamClientDAO;
        private IExamineeExamDAO _examineeExamDAO;

        /// <summary>
        /// Конструктор класса MoscowRegionProtocolEditModel
        /// </summary>
        /// <param name="examDAO"></param>
        /// <param name="exam_ExamClientDAO"></param>
        /// <param name="examineeExamDAO"></param>
        public MoscowRegionProtocolEditModel(IExamDAO examDAO, IExam_ExamClientDAO exam_ExamClientDAO, IExamineeExamDAO examineeExamDAO)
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
            item.ProtocolDate = DateTime.Now;
            // Fixed text takes the place of a number from the DAO, so no numbering call is made at
            // this stage.
            item.ProtocolNumber = "Автозаполнение";
            // The protocol starts with a fixed initial status text.
            item.Status = "Формирование протокола";
            // Without an inspector id, ExamClient_Id is left as it was.
            if (inspector_Id.HasValue)
            {
                // Among the clients returned for this inspector and the isMain flag, picks the one
                // whose FullName sorts first; an empty list leaves ExamClient_Id null.
                Exam_ExamClient examClient = _exam_ExamClientDAO.GetForInspector(inspector_Id.Value, isMain).OrderBy(x => x.FullName).FirstOrDefault();
                item.ExamClient_Id = examClient == null ? null : examClient.Id;
            }
            return item;
        }

        /// <summary>
        /// Процедура получения списка идентификаторов видов экзаменов по заявлению
        /// </summary>
        /// <param name="statement"></param>
        /// <returns></returns>
        public List<long> GetListTypeIdsByStatement(EPGUCertificateIssueStatement statement)
        {
            // A flag counts only when it is exactly true; null and false add nothing. Ids are
            // added in a fixed order, theory then practice, and each id appears at most once, so
            // no duplicate check is needed.
            List<long> result = new List<long>();
            // Example: a statement with TheoryAI, TheoryPDD and PracticeB set gives [1, 6, 20].
            if (statement.TheoryAI == true)
                result.Add(1);
            if (statement.TheoryAII == true)
                result.Add(7);
            if (statement.TheoryAIII == true)
                result.Add(8);
            if (statement.TheoryAIV == true)
                result.Add(9);
            // Electric drive uses 25 for theory and 26 for practice, above the ids 1 to 24 used by
            // the other flags.
            if (statement.TheoryElectricDrive == true)
                result.Add(25);
            // The safe-exploitation flags for B to F give 2, 3, 4, 5 and 10, and the
            // operation-of-car flags below give 11 to 15, the same pairs DefaultProtocolEditModel
            // derives from letters.
            if (statement.TheoryBSafeExploitation == true)
                result.Add(2);
            if (statement.TheoryCSafeExploitation == true)
                result.Add(3);
            if (statement.TheoryDSafeExploitation == true)
                result.Add(4);
            if (statement.TheoryESafeExploitation == true)
                result.Add(5);
            if (statement.TheoryFSafeExploitation == true)
                result.Add(10);
            if (statement.TheoryBOperationOfCar == true)
                result.Add(11);
            if (statement.TheoryCOperationOfCar == true)
                result.Add(12);
            if (statement.TheoryDOperationOfCar == true)
                result.Add(13);
            if (statement.TheoryEOperationOfCar == true)
                result.Add(14);
            if (statement.TheoryFOperationOfCar == true)
                result.Add(15);
            if (statement.TheoryPDD == true)
                result.Add(6);
            if (statement.PracticeAI == true)
                result.Add(16);
            if (statement.PracticeAII == true)
                result.Add(17);
            if (statement.PracticeAIII == true)
                result.Add(18);
            if (statement.PracticeAIV == true)
                result.Add(19);
            if (statement.PracticeElectricDrive == true)
                result.Add(26);
            if (statement.PracticeB == true)
                result.Add(20);
            if (statement.PracticeC == true)
                result.Add(21);
            if (statement.PracticeD == true)
                result.Add(22);
            if (statement.PracticeE == true)
                result.Add(23);
            if (statement.PracticeF == true)
                result.Add(24);
            return result;
        }

        /// <summary>
        /// Процедура изменения протокола после добавления
        /// </summary>
        /// <param name="item"></param>
        /// <param name="uow"></param>
        public void ModificateAfterInsert(IS.DaldeNia.Core.Data.Exam item, UnitOfWorkBase uow)
        {
            // item.Id must already have been set by the insert; it is copied into the exam's own
            // Inspection_Id.
            item.Inspection_Id = item.Id;
            // For each examinee-exam row of this exam, every Inspection_* field takes the matching
            // plain id: the exam id, the examinee id, the row's own Id and the examinee's own Id.
            _examineeExamDAO.GetExamineeExamByExamId(item.Id).ForEach(x =>
            {
                x.InspectionExam_Id = x.Exam_Id;
                x.InspectionExaminee_Id = x.Examinee_Id;
                x.Inspection_Id = x.Id;
                x.Examinee.Inspection_Id = x.Examinee.Id;
            });
        }

        /// <summary>
        /// Процедура получения строки категорий по заявлению
        /// </summary>
        /// <param name="ePGUCertificateIssueStatement"></param>
        /// <returns></returns>
        public string GetStringCategoriesByStatement(EPGUCertificateIssueStatement ePGUCertificateIssueStatement)
        {
            // Builds a space-separated list in which each category appears once if any of its
            // flags is true, in the fixed order AI, AII, AIII, AIV, electric drive, then B to F.
            // Example: TheoryAII and PracticeB give "AII B " with a trailing space, and no flags
            // give an empty string.
            string result = "";
            if (ePGUCertificateIssueStatement.TheoryAI == true || ePGUCertificateIssueStatement.PracticeAI == true)
                result += "AI ";
            if (ePGUCertificateIssueStatement.TheoryAII == true || ePGUCertificateIssueStatement.PracticeAII == true)
                result += "AII ";
            if (ePGUCertificateIssueStatement.TheoryAIII == true || ePGUCertificateIssueStatement.PracticeAIII == true)
                result += "AIII ";
            if (ePGUCertificateIssueStatement.TheoryAIV == true || ePGUCertificateIssueStatement.PracticeAIV == true)
                result += "AIV ";
            if (ePGUCertificateIssueStatement.TheoryElectricDrive == true || ePGUCertificateIssueStatement.PracticeElectricDrive == true)
                result += "Эл.пр. ";
            // For B to F, either theory flag or the practice flag is enough to include the letter.
            if (ePGUCertificateIssueStatement.TheoryBOperationOfCar == true || ePGUCertificateIssueStatement.TheoryBSafeExploitation == true || ePGUCertificateIssueStatement.PracticeB == true)
                result += "B ";
            if (ePGUCertificateIssueStatement.TheoryCOperationOfCar == true || ePGUCertificateIssueStatement.TheoryCSafeExploitation == true || ePGUCertificateIssueStatement.PracticeC == true)
                result += "C ";
            if (ePGUCertificateIssueStatement.TheoryDOperationOfCar == true || ePGUCertificateIssueStatement.TheoryDSafeExploitation == true || ePGUCertificateIssueStatement.PracticeD == true)
                result += "D ";
            if (ePGUCertificateIssueStatement.TheoryEOperationOfCar == true || ePGUCertificateIssueStatement.TheoryESafeExploitation == true || ePGUCertificateIssueStatement.PracticeE == true)
                result += "E ";
            if (ePGUCertificateIssueStatement.TheoryFOperationOfCar == true || ePGUCertificateIssueStatement.TheoryFSafeExploitation == true || ePGUCertificateIssueStatement.PracticeF == true)
                result += "F ";
            return result;
        }
    }
}
