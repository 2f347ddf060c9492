using MiniPomo.Source.DataStructure;
using Xunit;

namespace MiniPomo.Tests
{
    public class SpewFilterTests
    {
        [Fact]
        public void MatchesExecutableAndTitleAsCaseInsensitiveRegex()
        {
            var filter = new SpewFilter { ExecutableName = "Firefox", Title = "You.*be" };
            Assert.True(filter.IsFilterMatching("FIREFOX", "Watching YouTube videos"));
            Assert.False(filter.IsFilterMatching("firefox", "Mail"));
            Assert.False(filter.IsFilterMatching("chrome", "YouTube"));
        }
    }
}
