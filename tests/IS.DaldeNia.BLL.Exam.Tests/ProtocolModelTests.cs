using IS.DaldeNia.Core.Data;
using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class ProtocolModelTests : DatabaseTest
    {
        private IProtocolEditFactory Model(byte region)
        {
            return new ExamineeExamBLL(Rights(MainInspector), uow, region).protocolEditModel;
        }

        [Theory]
        [InlineData(50)]
        [InlineData(71)]
        [InlineData(77)]
        public void RegionalModelsPickFirstClientByFullNameAndNameInspector(byte region)
        {
            AddClient("Б-школа", OtherInspector.Inspectorate_Id);
            long firstClientId = AddClient("А-школа", OtherInspector.Inspectorate_Id);
            AddClient("0-чужая", MainInspector.Inspectorate_Id);

            Core.Data.Exam exam = Model(region).StartInitialize(new Core.Data.Exam(), OtherInspector.Inspectorate_Id, "Other", 1, "Сидоров С.С.", "Инспектор", OtherInspector.Id, false, region);

            Assert.Equal(new object[] { firstClientId, "Сидоров С.С.", "Автозаполнение", "Формирование протокола" },
                new object[] { exam.ExamClient_Id, exam.InspectorFIO, exam.ProtocolNumber, exam.Status });
        }
    }
}
