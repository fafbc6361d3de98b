/*
 * Checks education documents of examinees. New documents from GetItemForCreate get negative ids,
 * and a document saved on its own needs an examinee. When an examinee is saved with posted
 * documents, the documents' validation and rights errors come back as the examinee's own errors.
 */
using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class EducationDocumentTests : DatabaseTest
    {
        [Fact]
        public void NewDocumentsGetNegativeIdsAndNeedAnExaminee()
        {
            ExamineeEducationDocumentBLL documentBLL = new ExamineeEducationDocumentBLL(Rights(MainInspector), uow);

            // Sixty-four calls in a row check that every temporary id is negative, not just the
            // first one.
            Assert.All(Enumerable.Range(0, 64), i => Assert.True(documentBLL.GetItemForCreate(new CreateParam()).Id < 0));
            Assert.Equal("Отсутствует ссылка на экзаменуемого при добавлении документа об обучении.",
                Assert.Throws<Exception>(() => documentBLL.Save(new ExamineeEducationDocument { Type = "Диплом" }, ExecuteType.AddItem, new QueryParamDeserialize())).Message);
        }

        [Fact]
        public void DocumentErrorsBecomeTheExamineesErrors()
        {
            // Region 33 accepts an examinee without a client, so only document errors are left to
            // report.
            SetRegion(33);

            ResultSave withoutType = SaveWithDocument(OtherInspector, OtherInspector.Inspectorate_Id, null);
            // The other inspector saves an examinee of the main inspectorate, so the document
            // rights check fails.
            ResultSave foreign = SaveWithDocument(OtherInspector, MainInspector.Inspectorate_Id, "Диплом");

            Assert.Equal(new[] { "Выберите тип документа" }, withoutType.Errors);
            Assert.Equal(new[] { "Отсутствуют права за записи Документ об образовании экзаменуемого" }, foreign.Errors);
            Assert.True(SaveWithDocument(OtherInspector, OtherInspector.Inspectorate_Id, "Диплом").IsSaved);
            Assert.Equal("Объект для проверки прав не является статьей \"Экзаменуемый\"",
                Assert.Throws<Exception>(() => new Validate.ExamineeEducationDocumentValidateRightItem().CheckInspectorateCRUDRights(MainInspector, new Examinee(), out _)).Message);
        }

        private ResultSave SaveWithDocument(Platform.Core.Data.Inspector inspector, long? inspectorateId, string type)
        {
            // Each call posts one document with the given type under the key
            // changedEducationDocument.
            return new ExamineeBLL(Rights(inspector), uow).Save(new Examinee { FirstName = "А", Name = "Б", Inspectorate_Id = inspectorateId }, ExecuteType.Add,
                Posted("changedEducationDocument", new[] { new ExamineeEducationDocument { Type = type } }));
        }
    }
}
