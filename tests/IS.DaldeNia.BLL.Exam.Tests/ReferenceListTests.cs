/*
 * Checks that the exam BLL reference lists come back sorted by name, that institution lists are
 * narrowed by inspectorate, and that generated passwords fit their character pool. Each database
 * test seeds rows through the shared `uow` from `DatabaseTest` and saves them before building a
 * BLL with `Rights(...)` and querying it.
 */
using System;
using System.Linq;
using IS.DaldeNia.BLL.Exam.Services;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ReferenceListTests : DatabaseTest
    {
        [Fact]
        public void SeededExamTypesAreListedByName()
        {
            // Passing null to `GetAll` supplies no query parameters, so the whole seeded list is
            // returned.
            var names = new ExamTypeBLL(Rights(MainInspector), uow).GetAll(null).Select(x => x.Name).ToList();

            // The database is expected to hold 26 exam types before the test adds anything.
            Assert.Equal(26, names.Count);
            // Ordinal comparison requires the BLL order to match plain code-unit order, not
            // culture-aware order.
            Assert.Equal(names.OrderBy(x => x, StringComparer.Ordinal), names);
        }

        [Fact]
        public void InstitutionTypesAreListedByName()
        {
            // The rows are inserted out of alphabetical order, so the assertion below proves the
            // BLL sorts them instead of returning insertion order.
            uow.Context.AddRange(new EducationalInstitutionType { Name = "Колледж" }, new EducationalInstitutionType { Name = "Автошкола" }, new EducationalInstitutionType { Name = "Техникум" });
            uow.SaveChanges();

            Assert.Equal(new[] { "Автошкола", "Колледж", "Техникум" }, new EducationalInstitutionTypeBLL(Rights(MainInspector), uow).GetAll(null).Select(x => x.Name));
        }

        [Fact]
        public void InstitutionsAreNarrowedToRequestedInspectorateExceptForMain()
        {
            uow.Context.AddRange(new EducationalInstitution { Name = "Главная", Inspectorate_Id = MainInspector.Inspectorate_Id },
                new EducationalInstitution { Name = "Другая", Inspectorate_Id = OtherInspector.Inspectorate_Id });
            uow.SaveChanges();

            // With the other inspector's rights, the inspectorate filter leaves only that
            // inspectorate's institution.
            Assert.Equal(new[] { "Другая" }, new EducationalInstitutionBLL(Rights(OtherInspector), uow)
                .GetAll(new BaseQueryParam { inspectorate_Id = OtherInspector.Inspectorate_Id }).Select(x => x.Name));
            // With main-inspector rights, the same filter is ignored and both institutions come
            // back.
            Assert.Equal(new[] { "Главная", "Другая" }, new EducationalInstitutionBLL(Rights(MainInspector), uow)
                .GetAll(new BaseQueryParam { inspectorate_Id = OtherInspector.Inspectorate_Id }).Select(x => x.Name));
        }

        [Fact]
        public void PasswordsHaveEightCharactersOfTheirPool()
        {
            // `true` restricts the pool to digits; `false` allows upper-case Latin letters and
            // digits; both give exactly eight characters.
            Assert.Matches("^[0-9]{8}$", ExamGeneratePasswordService.GeneratePassword(new Random(), true));
            Assert.Matches("^[A-Z0-9]{8}$", ExamGeneratePasswordService.GeneratePassword(new Random(), false));
        }
    }
}
