/*
 * Checks the exam client BLL and its DTO variant. New clients get the next numbered login, an
 * 8-digit password, active state, today's start date and a group. Non-main inspectors list only
 * their own inspectorate's clients, and DTO saves change only the fields sent. Invalid saves
 * return error messages, while wrong query parameter types throw.
 */
using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.DAL.Exam;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ExamClientTests : DatabaseTest
    {
        [Fact]
        public void AddedClientIsActiveNumberedAndHasItsGroup()
        {
            // With only one row saved directly under login Inspection7, the next client is
            // expected to be Inspection8. So numbering continues from existing logins rather than
            // counting rows.
            uow.Context.Add(new Exam_ExamClient { Name = "Inspection7", FullName = "Старая" });
            uow.SaveChanges();

            long id = AddClient("Новая", OtherInspector.Inspectorate_Id);

            Exam_ExamClient client = new Exam_ExamClientBLL(Rights(MainInspector), uow).GetById(id);
            Assert.Equal(new object[] { "Inspection8", true, DateTime.Today, 0 }, new object[] { client.Name, client.IsActive, client.BeginDate, client.UsersCount });
            Assert.Matches("^[0-9]{8}$", client.Password);
            // Adding a client must also create its group, which the DAO finds by client id.
            Assert.NotNull(new ExamineeDAO(uow).GetGroupGOSTEHNADZOR(id));
        }

        [Fact]
        public void NonMainInspectorListsOnlyItsInspectoratesClients()
        {
            AddClient("Своя", OtherInspector.Inspectorate_Id);
            AddClient("Чужая", MainInspector.Inspectorate_Id);

            // The other inspector sees only the client of its own inspectorate, while the main
            // inspector sees both.
            Assert.Equal(new[] { "Своя" }, new Exam_ExamClientBLL(Rights(OtherInspector), uow).GetAll(new Exam_ExamClientQueryParam()).Select(x => x.FullName));
            Assert.Equal(2, new Exam_ExamClientBLL(Rights(MainInspector), uow).GetAll(new Exam_ExamClientQueryParam()).Count);
        }

        [Fact]
        public void SavedDtoChangesItsFieldsAndKeepsTheRest()
        {
            long id = AddClient("Старая", MainInspector.Inspectorate_Id);
            // The password is captured first because the DTO is posted without one, and the save
            // must not clear it.
            string password = uow.Context.Find<Exam_ExamClient>(id).Password;
            Exam_ExamClientDTOBLL dtoBLL = new Exam_ExamClientDTOBLL(Rights(MainInspector), uow);

            ResultSave resultSave = dtoBLL.Save(new Exam_ExamClientDTO { Id = id, Name = "school", FullName = "Новая", Address = "Тула", Inn = "71" }, new QueryParamDeserialize());

            Assert.Empty(resultSave.Errors);
            // A fresh unit of work reads the row back from the database, so the check covers what
            // was stored.
            using (var read = Reopen())
            {
                Exam_ExamClient client = read.Context.Find<Exam_ExamClient>(id);
                Assert.Equal(new object[] { "school", "Новая", "Тула", "71", password, DateTime.Today, true },
                    new object[] { client.Name, client.FullName, client.Address, client.Inn, client.Password, client.BeginDate, client.IsActive });
            }
            Assert.Equal(new[] { "school Новая" }, dtoBLL.GetAll(new Exam_ExamClientQueryParam()).Select(x => x.Name + " " + x.FullName));
        }

        [Fact]
        public void SaveIsRefusedWithItsMessages()
        {
            AddClient("Первая", MainInspector.Inspectorate_Id);
            long id = AddClient("Вторая", MainInspector.Inspectorate_Id);
            // Relies on the two clients getting consecutive ids. The earlier client is deactivated
            // before the edit.
            uow.Context.Find<Exam_ExamClient>(id - 1).IsActive = false;
            uow.SaveChanges();

            // The other inspectorate is not the main one, so its add is refused with only the
            // main-inspectorate message.
            ResultSave byOther = new Exam_ExamClientBLL(Rights(OtherInspector), uow)
                .Save(new Exam_ExamClient { FullName = "Третья" }, ExecuteType.Add, new QueryParamDeserialize());
            // A blank FullName and a taken login are both reported in one result, name first.
            // Inspection1 is still refused even though one of the two clients is inactive.
            ResultSave edit = new Exam_ExamClientBLL(Rights(MainInspector), uow)
                .Save(new Exam_ExamClient { Id = id, Name = "Inspection1", FullName = " " }, ExecuteType.Edit, new QueryParamDeserialize());

            Assert.Equal(new[] { "Не заполнено название", "Логин Inspection1 уже используется или использовался в системе. Введите другой логин." }, edit.Errors);
            Assert.Equal(new[] { "Изменение доступно только главной инспекции" }, byOther.Errors);
        }

        [Fact]
        public void NoIdGivesNoClientAndOtherQueryParamsThrow()
        {
            Exam_ExamClientBLL examClientBLL = new Exam_ExamClientBLL(Rights(MainInspector), uow);

            // A missing id gives null instead of throwing.
            Assert.Null(examClientBLL.GetById(null));
            Assert.Equal("Параметры не являются типом Exam_ExamClientQueryParam", Assert.Throws<Exception>(() => examClientBLL.GetAll(new BaseQueryParam())).Message);
        }
    }
}
