using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL.Common;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using IS.DaldeNia.Platform.Core.Data.Enum;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ExamineeBLLTests : DatabaseTest
    {
        [Fact]
        public void SavedExamineeWithDocumentIsReadBack()
        {
            long clientId = AddClient("School 157", MainInspector.Inspectorate_Id);
            ExamineeBLL examineeBLL = new ExamineeBLL(Rights(MainInspector), uow);
            CreateParam createParam = new CreateParam();
            createParam.Values["ExamClient_Id"] = clientId;
            Examinee examinee = examineeBLL.GetItemForCreate(createParam);
            examinee.FirstName = "Петров";
            examinee.Name = "Пётр";
            ExamineeEducationDocument document = new ExamineeEducationDocument { Id = -5, Type = "Диплом", Number = "42" };

            ResultSave resultSave = examineeBLL.Save(examinee, ExecuteType.Add, Posted("changedEducationDocument", new List<ExamineeEducationDocument> { document }));

            Assert.Empty(resultSave.Errors);
            using (var read = Reopen())
            {
                Examinee stored = read.Context.Set<Examinee>().Include(x => x.EducationDocuments).Single(x => x.Id == resultSave.Id);
                Assert.Equal(new object[] { "Петров", 1L, "1-1", stored.Id }, new object[] { stored.FirstName, stored.Number, stored.Login, stored.Inspection_Id });
                Assert.Matches("^[0-9]{8}$", stored.Password);
                Assert.NotNull(stored.Group_Id);
                Assert.Equal(new[] { "Диплом 42" }, stored.EducationDocuments.Select(x => x.Type + " " + x.Number));
            }
        }

        [Fact]
        public void EditKeepsPassword()
        {
            long clientId = AddClient("School", MainInspector.Inspectorate_Id);
            ExamineeBLL examineeBLL = new ExamineeBLL(Rights(MainInspector), uow);
            long id = examineeBLL.Save(new Examinee { ExamClient_Id = clientId, FirstName = "Петров", Name = "Пётр" }, ExecuteType.Add, Posted("none", 0)).Id;
            Examinee stored = examineeBLL.GetById(id);
            string password = stored.Password;

            Assert.Empty(examineeBLL.Save(stored, ExecuteType.Edit, Posted("none", 0)).Errors);
            Assert.Equal(password, examineeBLL.GetById(id).Password);
        }
    }
}
