using Xunit;

namespace IS.DaldeNia.BLL.Exam.Tests
{
    public class StatementImportTests : DatabaseTest
    {
        private ExamineeExamBLL NewBLL(byte region = 50)
        {
            return new ExamineeExamBLL(Rights(MainInspector), uow, region);
        }

        [Fact]
        public void LoginTakesTrailingDigitsOfClientNameOrWholeName()
        {
            ExamineeExamBLL bll = NewBLL();

            Assert.Equal("5-Dept", bll.GetNewLogin(5, "Dept"));
            Assert.Equal("5-12", bll.GetNewLogin(5, "Dept12"));
            Assert.Equal("5-157", bll.GetNewLogin(5, "157"));
        }
    }
}
