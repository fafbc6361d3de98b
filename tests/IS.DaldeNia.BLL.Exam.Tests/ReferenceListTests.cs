using System.Linq;
using IS.DaldeNia.Core.Data;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ReferenceListTests : DatabaseTest
    {
        [Fact]
        public void InstitutionTypesAreListedByName()
        {
            uow.Context.AddRange(new EducationalInstitutionType { Name = "Колледж" }, new EducationalInstitutionType { Name = "Автошкола" }, new EducationalInstitutionType { Name = "Техникум" });
            uow.SaveChanges();

            Assert.Equal(new[] { "Автошкола", "Колледж", "Техникум" }, new EducationalInstitutionTypeBLL(Rights(MainInspector), uow).GetAll(null).Select(x => x.Name));
        }
    }
}
