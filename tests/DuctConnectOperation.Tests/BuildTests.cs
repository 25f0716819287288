using Xunit;

namespace DuctConnectOperation.Tests
{
    public class BuildTests
    {
        [Fact]
        public void AddInAssemblyLoads()
        {
            Assert.NotNull(typeof(WelviVio.HVAC.ConnDuctSelectType).Assembly);
        }
    }
}
