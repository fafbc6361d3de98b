/*
 * Checks the protocol edit models that ExamineeExamBLL picks by region: 50, 71 and 77 have their
 * own models, and other regions such as 33 get the default one. The default model numbers
 * protocols within an inspectorate and year. The regional models prefill a protocol from the
 * inspectorate's first client by full name and link inspection ids after insert. Each model turns
 * an education statement into exam type ids and, in some models, a category string.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ProtocolModelTests : DatabaseTest
    {
        private IProtocolEditFactory Model(byte region)
        {
            // The region is passed to the BLL directly, so the model chosen does not follow the
            // region saved in the database.
            return new ExamineeExamBLL(Rights(MainInspector), uow, region).protocolEditModel;
        }

        [Theory]
        [InlineData(50, typeof(MoscowRegionProtocolEditModel))]
        [InlineData(71, typeof(TulaProtocolEditModel))]
        [InlineData(77, typeof(MoscowCityProtocolEditModel))]
        [InlineData(33, typeof(DefaultProtocolEditModel))]
        public void FactoryGivesTheRegionsModel(byte region, Type model)
        {
            Assert.IsType(model, Model(region));
        }

        [Fact]
        public void DefaultModelNumbersProtocolWithinInspectorateAndYear()
        {
            // The other inspectorate has one exam this year and one last year, and the main one
            // has one this year. So only one earlier protocol counts, giving 33-01-2: the region,
            // inspectorate code 1 as two digits, then sequence 2.
            uow.Context.AddRange(new Core.Data.Exam { Inspectorate_Id = OtherInspector.Inspectorate_Id, ProtocolDate = DateTime.Now },
                new Core.Data.Exam { Inspectorate_Id = OtherInspector.Inspectorate_Id, ProtocolDate = DateTime.Now.AddYears(-1) },
                new Core.Data.Exam { Inspectorate_Id = MainInspector.Inspectorate_Id, ProtocolDate = DateTime.Now });
            uow.SaveChanges();

            Core.Data.Exam exam = Model(33).StartInitialize(new Core.Data.Exam(), OtherInspector.Inspectorate_Id, "Other", 1, "Сидоров С.С.", "Инспектор", OtherInspector.Id, false, 33);

            Assert.Equal(new object[] { "33-01-2", "Сидоров С.С.", DateTime.Today }, new object[] { exam.ProtocolNumber, exam.InspectorFIO, exam.ProtocolDate.Value.Date });
        }

        [Theory]
        [InlineData(50)]
        [InlineData(71)]
        [InlineData(77)]
        public void RegionalModelsPickFirstClientByFullNameAndNameInspector(byte region)
        {
            // Clients are added out of order, and a client of another inspectorate sorts first.
            // The expected pick therefore shows sorting by full name within the inspectorate only.
            AddClient("Б-школа", OtherInspector.Inspectorate_Id);
            long firstClientId = AddClient("А-школа", OtherInspector.Inspectorate_Id);
            AddClient("0-чужая", MainInspector.Inspectorate_Id);

            Core.Data.Exam exam = Model(region).StartInitialize(new Core.Data.Exam(), OtherInspector.Inspectorate_Id, "Other", 1, "Сидоров С.С.", "Инспектор", OtherInspector.Id, false, region);

            // Regional models set a fixed text as the protocol number and a starting status,
            // instead of a numbered protocol.
            Assert.Equal(new object[] { firstClientId, "Сидоров С.С.", "Автозаполнение", "Формирование протокола" },
                new object[] { exam.ExamClient_Id, exam.InspectorFIO, exam.ProtocolNumber, exam.Status });
        }

        [Theory]
        [InlineData(50)]
        [InlineData(71)]
        [InlineData(77)]
        public void RegionalModelsLinkInspectionIdsAfterInsert(byte region)
        {
            Core.Data.Exam exam = new Core.Data.Exam();
            ExamineeExam examineeExam = new ExamineeExam { Exam = exam, Examinee = new Examinee() };
            uow.Context.Add(examineeExam);
            // Exam and examinee are saved first so that they have ids to copy.
            uow.SaveChanges();

            Model(region).ModificateAfterInsert(exam, uow);

            // Each Inspection link copies a local id. The exam's own link and the examinee exam's
            // exam link take the exam id, the examinee links take the examinee id, and the
            // examinee exam's own link takes its id.
            Assert.Equal(new long?[] { exam.Id, exam.Id, examineeExam.Examinee_Id, examineeExam.Id, examineeExam.Examinee_Id },
                new[] { exam.Inspection_Id, examineeExam.InspectionExam_Id, examineeExam.InspectionExaminee_Id, examineeExam.Inspection_Id, examineeExam.Examinee.Inspection_Id });
        }

        [Theory]
        [InlineData(33)]
        [InlineData(71)]
        public void DocumentModelsReadTypesFromCategories(byte region)
        {
            IProtocolEditFactory model = Model(region);

            Assert.Equal(new long[] { 8 }, model.GetListTypeIdsByStatement(WithCategories("AIII")));
            Assert.Equal(new long[] { 1, 7, 9, 2, 11, 10, 15 }, model.GetListTypeIdsByStatement(WithCategories("AI, AII, AIV, B, F")));
            // Categories from several documents are combined, comma and space both work as
            // separators, and a document with null categories is skipped.
            Assert.Equal(new long[] { 7, 3, 12, 4, 13, 5, 14 }, model.GetListTypeIdsByStatement(WithCategories("AII C", "D E", null)));
            // These two models give no category string.
            Assert.Null(model.GetStringCategoriesByStatement(WithCategories("B")));
        }

        [Fact]
        public void MoscowCityReadsTypesAndCategoriesFromFlags()
        {
            EPGUCertificateIssueStatement statement = new EPGUCertificateIssueStatement { AI = true, AIV = true, C = true, F = true };

            Assert.Equal(new long[] { 1, 9, 3, 12, 10, 15 }, Model(77).GetListTypeIdsByStatement(statement));
            // Each set flag is written followed by a space, the last one included.
            Assert.Equal("AI AIV C F ", Model(77).GetStringCategoriesByStatement(statement));
        }

        [Fact]
        public void MoscowRegionReadsTypesAndCategoriesFromTheoryAndPractice()
        {
            EPGUCertificateIssueStatement statement = new EPGUCertificateIssueStatement
            {
                TheoryAI = true, TheoryElectricDrive = true, TheoryBSafeExploitation = true, TheoryCOperationOfCar = true, TheoryPDD = true,
                PracticeAIV = true, PracticeElectricDrive = true, PracticeF = true, TheoryDOperationOfCar = false
            };

            Assert.Equal(new long[] { 1, 25, 2, 12, 6, 19, 26, 24 }, Model(50).GetListTypeIdsByStatement(statement));
            // Theory and practice flags both feed the result. TheoryDOperationOfCar is false and
            // adds nothing.
            Assert.Equal("AI AIV Эл.пр. B C F ", Model(50).GetStringCategoriesByStatement(statement));
        }

        private static EPGUCertificateIssueStatement WithCategories(params string[] categories)
        {
            List<EPGUEducationDocument> documents = new List<EPGUEducationDocument>();
            foreach (string category in categories)
            {
                documents.Add(new EPGUEducationDocument { Categories = category });
            }
            return new EPGUCertificateIssueStatement { EPGUEducationDocument = documents };
        }
    }
}
