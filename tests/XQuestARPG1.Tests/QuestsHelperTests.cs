using Xunit;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class QuestsHelperTests
    {
        [Fact]
        public void FormatStringFillsTaskDescription()
        {
            Assert.Equal("Find 5 pieces of wood", QuestsHelper.FormatString("Find {0} pieces of wood", 5));
        }
    }
}
