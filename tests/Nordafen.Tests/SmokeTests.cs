using Xunit;

namespace Nordafen.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() => Assert.True(true);
    }
}
