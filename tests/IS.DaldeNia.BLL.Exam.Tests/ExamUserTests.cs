/*
 * Checks the exam user BLL. A user prepared for creation is active, and an edit that omits
 * ShowExamSpendingModalInfo keeps the stored flag. An inspector's list shows only users of its
 * inspectorate's clients, and rights follow the client's inspectorate. A missing client id or a
 * wrong parameter type throws.
 */
using System;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Exam;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ExamUserTests : DatabaseTest
    {
        [Fact]
        public void UserIsCreatedActiveKeepsModalFlagAndIsListedByClient()
        {
            long ownClient = AddClient("Своя", OtherInspector.Inspectorate_Id);
            // A user of the main inspectorate's client, which the other inspector's list must not
            // show.
            uow.Context.Add(new Exam_User { Name = "Чужой", ExamClient_Id = AddClient("Чужая", MainInspector.Inspectorate_Id) });
            ExamUserBLL userBLL = new ExamUserBLL(Rights(OtherInspector), uow);
            Exam_User user = userBLL.GetItemForCreate(new CreateParam());
            Assert.True(user.IsActive);
            user.Name = "Учитель";
            user.ExamClient_Id = ownClient;
            user.ShowExamSpendingModalInfo = true;
            long id = userBLL.Save(user, ExecuteType.Add, new QueryParamDeserialize()).Id;

            // The edit sends a new object without the modal flag, yet the list below still shows
            // True. So the flag is kept from the stored user.
            var edit = userBLL.Save(new Exam_User { Id = id, Name = "Мастер", ExamClient_Id = ownClient, IsActive = true }, ExecuteType.Edit, new QueryParamDeserialize());

            Assert.Empty(edit.Errors);
            Assert.Equal(new[] { "Мастер True" }, userBLL.GetAll(new Exam_UserViewQueryParam()).Select(x => x.Name + " " + x.ShowExamSpendingModalInfo));
        }

        [Fact]
        public void UserRightsFollowTheClientsInspectorate()
        {
            long foreignClient = AddClient("Чужая", MainInspector.Inspectorate_Id);
            ExamUserBLL userBLL = new ExamUserBLL(Rights(OtherInspector), uow);

            var foreign = userBLL.Save(new Exam_User { Name = "Б", ExamClient_Id = foreignClient }, ExecuteType.Add, new QueryParamDeserialize());

            // The client belongs to the main inspectorate, so the other inspector gets an error
            // result. A user with no client id throws instead.
            Assert.Equal(new[] { "Отсутствуют права на редактирование, удаление начисления" }, foreign.Errors);
            Assert.Equal("Отсутствует идентификатор учебного заведения",
                Assert.Throws<Exception>(() => userBLL.Save(new Exam_User { Name = "В" }, ExecuteType.Add, new QueryParamDeserialize())).Message);
            Assert.Equal("Объект проверки прав не является Exam_User",
                Assert.Throws<Exception>(() => new ExamUserValidateRightItem().CheckInspectorateCRUDRights(OtherInspector, new Examinee(), out _)).Message);
            Assert.Equal("Параметры не являются типом Exam_UserViewQueryParam", Assert.Throws<Exception>(() => userBLL.GetAll(new BaseQueryParam())).Message);
        }
    }
}
