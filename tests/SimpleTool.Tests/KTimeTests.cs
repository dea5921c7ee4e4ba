using MemViewer;
using Xunit;

namespace SimpleTool.Tests
{
    public class KTimeTests
    {
        [Fact]
        public void Placeholder()
        {
            Assert.True(true);
        }
    }
}
