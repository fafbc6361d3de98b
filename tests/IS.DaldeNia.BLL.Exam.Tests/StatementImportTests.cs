/*
 * Exercises `ExamineeExamBLL` on EPGU certificate issue statements: building an examinee from a
 * statement and updating it, adding and deactivating education documents, listing examinee exams
 * for an exam, choosing the resale text, the category check, and login generation. `Statement`
 * builds one fixed statement that varies only by surname. Database tests seed rows through
 * `uow.Context` and call `SaveChanges` before asking the BLL, so the BLL reads committed data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.NSI;
using IS.DaldeNia.DAL.Exam;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class StatementImportTests : DatabaseTest
    {
        /// <summary>
        /// Each call builds a fresh BLL with main-inspector rights over the shared `uow` and the
        /// same third argument, 50.
        /// </summary>
        private ExamineeExamBLL NewBLL()
        {
            return new ExamineeExamBLL(Rights(MainInspector), uow, 50);
        }

        /// <summary>
        /// Identity document type code 21 and the two education documents are the values the import
        /// tests check: one number with a space and a type, and one bare number with no type.
        /// </summary>
        private static EPGUCertificateIssueStatement Statement(string surname)
        {
            return new EPGUCertificateIssueStatement
            {
                PhysicalSurname = surname, PhysicalFirstname = "Сидор", PhysicalMiddlename = "Сидорович", PhysicalBirthDate = new DateTime(1990, 5, 1),
                PhysicalIndex = "142100", PhysicalCity = "Подольск", PhysicalStreet = "Садовая", PhysicalHouseNumber = "7", PhysicalIdentityDocumentType = 21,
                EPGUEducationDocument = new List<EPGUEducationDocument>
                {
                    new EPGUEducationDocument { Number = "АБ 123456", EducationDocumentType = "Свидетельство" }, new EPGUEducationDocument { Number = "777" }
                }
            };
        }

        [Fact]
        public void ExamineeIsBuiltFromStatementAndUpdatedInPersonalDataOnly()
        {
            long clientId = AddClient("Школа", MainInspector.Inspectorate_Id);
            // Code 21 matches the statement's `PhysicalIdentityDocumentType`, so the lookup should
            // resolve to this row's `Id`.
            IdentityDocumentType passport = new IdentityDocumentType { Code = 21, Name = "Паспорт" };
            uow.Context.Add(passport);
            uow.SaveChanges();
            ExamineeExamBLL examineeExamBLL = NewBLL();

            Examinee examinee = examineeExamBLL.GetExamineeByStatement(new Examinee(), Statement("Сидоров"), clientId, MainInspector.Inspectorate_Id.Value);
            string password = examinee.Password;
            // Surname, first name and middle name land in `FirstName`, `Name` and `LastName`. The
            // address is a comma-joined string with a country prefix and empty slots for absent
            // parts. The first examinee gets number 1 and login "1-1". The group comes from the
            // DAO for the same client.
            Assert.Equal(new object[] { "Сидоров Сидор Сидорович", "РОССИЙСКАЯ ФЕДЕРАЦИЯ,142100,,,Подольск,,,,Садовая,7,,", passport.Id, 1L, "1-1", new ExamineeDAO(uow).GetGroupGOSTEHNADZOR(clientId) },
                new object[] { examinee.FirstName + " " + examinee.Name + " " + examinee.LastName, examinee.RegistrationAddress, examinee.IdentityDocumentType_Id, examinee.Number, examinee.Login, examinee.Group_Id });
            Assert.Matches("^[0-9]{8}$", password);

            // The same statement with a different surname simulates a repeat import for an
            // existing examinee.
            examineeExamBLL.UpdateExamineeByStatement(examinee, Statement("Новиков"));

            // Only personal data changes. The login, the password captured before the update and
            // the number stay as first assigned.
            Assert.Equal(new object[] { "Новиков", "1-1", password, 1L }, new object[] { examinee.FirstName, examinee.Login, examinee.Password, examinee.Number });
        }

        [Fact]
        public void StatementDocumentsAreAddedSplitAndDeactivated()
        {
            Examinee examinee = new Examinee { FirstName = "Сидоров" };
            uow.Context.Add(examinee);
            uow.SaveChanges();
            ExamineeExamBLL examineeExamBLL = NewBLL();

            // Documents are only added to the context, so the explicit `SaveChanges` below is what
            // persists them.
            examineeExamBLL.AddEducationDocumentsToContext(examinee, Statement("Сидоров"), uow);
            uow.SaveChanges();
            // "АБ 123456" splits at the space into series "АБ" and number "123456". "777" has no
            // space, so its series is empty. A missing type joins as an empty string. Every added
            // document starts active.
            Assert.Equal(new[] { "/777//True", "АБ/123456/Свидетельство/True" },
                examinee.EducationDocuments.Select(x => string.Join("/", x.Serie, x.Number, x.Type, x.IsActive)).OrderBy(x => x, StringComparer.Ordinal));

            // Removal marks each document inactive rather than deleting it, so the entities remain
            // in the collection.
            examineeExamBLL.RemoveAllEducationDocumentsInExaminee(examinee.Id, uow);
            uow.SaveChanges();
            Assert.All(examinee.EducationDocuments, x => Assert.False(x.IsActive));
        }

        [Fact]
        public void ExamListJoinsExamAndInstitutionRowsOnce()
        {
            // The exam points at institution 9, which the `InstitutionExam_Id` values below are
            // matched against.
            Core.Data.Exam exam = new Core.Data.Exam { Institution_Id = 9 };
            ExamineeExam both = new ExamineeExam { Exam = exam, InstitutionExam_Id = 9 };
            ExamineeExam byExam = new ExamineeExam { Exam = exam };
            ExamineeExam byInstitution = new ExamineeExam { InstitutionExam_Id = 9 };
            // The fourth row has institution 10 and no exam, so it matches neither condition and
            // must be left out.
            uow.Context.AddRange(both, byExam, byInstitution, new ExamineeExam { InstitutionExam_Id = 10 });
            uow.SaveChanges();

            // A row matching both the exam and the institution appears once, and results follow
            // insertion order. A null exam throws `ApplicationException` instead of returning an
            // empty list.
            Assert.Equal(new[] { both.Id, byExam.Id, byInstitution.Id }, NewBLL().GetListListExamineeExam(exam).Select(x => x.Id));
            Assert.Throws<ApplicationException>(() => NewBLL().GetListListExamineeExam(null));
        }

        [Fact]
        public void ResaleDependsOnTypeAndPairedExamsInBatch()
        {
            ExamineeExamBLL examineeExamBLL = NewBLL();
            // The statement value is upper-case, but the returned text is title-case.
            EPGUCertificateIssueStatement statement = new EPGUCertificateIssueStatement { Resale = "ПОВТОРНО" };
            List<ExamineeExam> withTheory = new List<ExamineeExam> { new ExamineeExam { TypeExam_Id = 11 } };

            // Traced outcomes: exam types 2 and 21 give "Повторно", type 20 gives "Первично"
            // despite the statement, and type 27 gives null. A statement with no `Resale` yields
            // "Первично" for type 2.
            Assert.Equal("Повторно", examineeExamBLL.GetResaleByStatement(statement, 2, withTheory));
            Assert.Equal("Повторно", examineeExamBLL.GetResaleByStatement(statement, 21, withTheory));
            Assert.Equal("Первично", examineeExamBLL.GetResaleByStatement(statement, 20, withTheory));
            Assert.Null(examineeExamBLL.GetResaleByStatement(statement, 27, withTheory));
            Assert.Equal("Первично", examineeExamBLL.GetResaleByStatement(new EPGUCertificateIssueStatement(), 2, withTheory));
        }

        [Fact]
        public void NoCategoryOnlyWhenNoTheoryOrPracticeFieldHasAValue()
        {
            // A statement with only `B` set returns true. Setting `PracticeElectricDrive`, even to
            // false, makes the result false.
            Assert.True(NewBLL().isNoOneCategory50(new EPGUCertificateIssueStatement { B = true }));
            Assert.False(NewBLL().isNoOneCategory50(new EPGUCertificateIssueStatement { PracticeElectricDrive = false }));
        }

        [Fact]
        public void LoginTakesTrailingDigitsOfClientNameOrWholeName()
        {
            ExamineeExamBLL examineeExamBLL = NewBLL();

            // The login is the number, a dash, then the trailing digits of the client name. If the
            // name has no trailing digits, the whole name is used, and an all-digit name is used
            // whole.
            Assert.Equal("5-Dept", examineeExamBLL.GetNewLogin(5, "Dept"));
            Assert.Equal("5-12", examineeExamBLL.GetNewLogin(5, "Dept12"));
            Assert.Equal("5-157", examineeExamBLL.GetNewLogin(5, "157"));
        }
    }
}
