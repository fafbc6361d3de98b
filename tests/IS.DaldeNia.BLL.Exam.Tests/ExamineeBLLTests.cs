/*
 * Checks the examinee BLL end to end. A new examinee takes the next number within its client and
 * gets a login, an 8-digit password, its own id as Inspection_Id and the client's group. Posted
 * education documents are saved, and posted document ids are deleted. Edits keep the password, the
 * region decides whether a missing client is an error, and rights follow the client's
 * inspectorate. History text is built from the examinee's exams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ExamineeBLLTests : DatabaseTest
    {
        [Fact]
        public void SavedExamineeWithDocumentIsReadBackThenLosesDeletedDocumentAndShowsHistory()
        {
            long clientId = AddClient("Школа", MainInspector.Inspectorate_Id);
            // An existing examinee numbered 41 for this client makes the new one 42, which also
            // begins the expected login 42-1.
            uow.Context.Add(new Examinee { ExamClient_Id = clientId, Number = 41 });
            uow.SaveChanges();
            ExamineeBLL examineeBLL = new ExamineeBLL(Rights(MainInspector), uow);
            CreateParam createParam = new CreateParam();
            // The client id reaches GetItemForCreate through the create parameters, so numbering
            // and group come from that client.
            createParam.Values["ExamClient_Id"] = clientId;
            Examinee examinee = examineeBLL.GetItemForCreate(createParam);
            examinee.FirstName = "Петров";
            examinee.Name = "Пётр";
            // The negative id marks the document as new. After the save it has a stored id, read
            // back below.
            ExamineeEducationDocument document = new ExamineeEducationDocument { Id = -5, Type = "Диплом", Number = "42" };

            long id = examineeBLL.Save(examinee, ExecuteType.Add, Posted("changedEducationDocument", new List<ExamineeEducationDocument> { document })).Id;

            long documentId;
            using (var read = Reopen())
            {
                Examinee stored = read.Context.Set<Examinee>().Include(x => x.EducationDocuments).Single(x => x.Id == id);
                Assert.Equal(new object[] { "Петров", 42L, "42-1", id, new ExamineeDAO(read).GetGroupGOSTEHNADZOR(clientId) },
                    new object[] { stored.FirstName, stored.Number, stored.Login, stored.Inspection_Id, stored.Group_Id });
                Assert.Matches("^[0-9]{8}$", stored.Password);
                Assert.Equal(new[] { "Диплом 42" }, stored.EducationDocuments.Select(x => x.Type + " " + x.Number));
                documentId = stored.EducationDocuments[0].Id;
            }
            // The examinee is saved again with only the deleted document id posted, after which
            // the document table must be empty.
            Assert.Empty(examineeBLL.Save(examineeBLL.GetById(id), ExecuteType.Edit, Posted("deletedEducationDocumentIds", new[] { documentId })).Errors);
            Assert.Empty(uow.Context.Set<ExamineeEducationDocument>().ToList());

            // Links an exam to the examinee. The history is expected as the date in dd.MM.yyyy,
            // the protocol number, then the label for exam type 6.
            uow.Context.Add(new ExamineeExam { Examinee_Id = id, TypeExam_Id = 6, Exam = new Core.Data.Exam { ProtocolNumber = "50-00-1", ProtocolDate = new DateTime(2026, 3, 2) } });
            uow.SaveChanges();
            Assert.Equal("02.03.2026 50-00-1 ПДД", examineeBLL.GetHistory(id, null));
        }

        [Fact]
        public void EditKeepsPassword()
        {
            long clientId = AddClient("Школа", MainInspector.Inspectorate_Id);
            ExamineeBLL examineeBLL = new ExamineeBLL(Rights(MainInspector), uow);
            long id = examineeBLL.Save(new Examinee { ExamClient_Id = clientId, FirstName = "Петров", Name = "Пётр" }, ExecuteType.Add, new QueryParamDeserialize()).Id;
            Examinee stored = examineeBLL.GetById(id);
            string password = stored.Password;

            // Saving the loaded examinee as an edit must not generate a new password.
            Assert.Empty(examineeBLL.Save(stored, ExecuteType.Edit, new QueryParamDeserialize()).Errors);
            Assert.Equal(password, examineeBLL.GetById(id).Password);
        }

        [Fact]
        public void SaveReportsMissingNamesAndClient()
        {
            // The region is still 50 from the constructor, where a missing client is an error.
            // After switching to 33, only the empty names are reported, and a blank surname counts
            // as empty.
            ResultSave withoutClient = new ExamineeBLL(Rights(MainInspector), uow).Save(new Examinee { FirstName = "А", Name = "Б" }, ExecuteType.Add, new QueryParamDeserialize());
            SetRegion(33);
            ResultSave withoutNames = new ExamineeBLL(Rights(MainInspector), uow).Save(new Examinee { FirstName = " " }, ExecuteType.Add, new QueryParamDeserialize());

            Assert.Equal(new[] { "Не указано учебное заведение" }, withoutClient.Errors);
            Assert.Equal(new[] { "Не заполнено поле Фамилия", "Не заполнено поле Имя" }, withoutNames.Errors);
        }

        [Fact]
        public void ExamineeRightsFollowTheClientsInspectorate()
        {
            long foreignClient = AddClient("Чужая", MainInspector.Inspectorate_Id);
            // At region 33 an examinee without a client is saved. One tied to the main
            // inspectorate's client is refused for the other inspector.
            SetRegion(33);
            ExamineeBLL examineeBLL = new ExamineeBLL(Rights(OtherInspector), uow);

            ResultSave withoutClient = examineeBLL.Save(new Examinee { FirstName = "А", Name = "Б" }, ExecuteType.Add, new QueryParamDeserialize());
            ResultSave foreign = examineeBLL.Save(new Examinee { FirstName = "А", Name = "Б", ExamClient_Id = foreignClient }, ExecuteType.Add, new QueryParamDeserialize());

            Assert.True(withoutClient.IsSaved);
            Assert.Equal(new[] { "Отсутствуют права на редактирование, удаление экзаменуемого" }, foreign.Errors);
            // Giving an Exam_User to the examinee rights checker throws rather than returning a
            // result.
            Assert.Equal("Объект проверки прав не является Examinee",
                Assert.Throws<Exception>(() => new ExamineeValidateRightItem(new Exam_ExamClientDAO(uow)).CheckInspectorateCRUDRights(OtherInspector, new Exam_User(), out _)).Message);
        }

        [Fact]
        public void ListNeedsItsQueryParamAndHistoryAnExaminee()
        {
            ExamineeBLL examineeBLL = new ExamineeBLL(Rights(MainInspector), uow);

            Assert.Equal("Тип параметров не является ExamineeQueryParam.", Assert.Throws<Exception>(() => examineeBLL.GetAll(new BaseQueryParam())).Message);
            Assert.Equal("Не выбран экзаменуемый", Assert.Throws<Exception>(() => examineeBLL.GetHistory(null, null)).Message);
        }
    }
}
