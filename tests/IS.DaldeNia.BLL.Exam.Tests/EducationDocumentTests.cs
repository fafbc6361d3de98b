using System.Linq;
using IS.DaldeNia.Platform.BLL.CreateItemStrategy.CreateParamTypes.Concrete;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class EducationDocumentTests : DatabaseTest
    {
        [Fact]
        public void NewDocumentsGetNegativeIds()
        {
            ExamineeEducationDocumentBLL documentBLL = new ExamineeEducationDocumentBLL(Rights(MainInspector), uow);

            Assert.All(Enumerable.Range(0, 64), i => Assert.True(documentBLL.GetItemForCreate(new CreateParam()).Id < 0));
        }
    }
}
