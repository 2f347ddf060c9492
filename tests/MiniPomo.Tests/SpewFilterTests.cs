using MiniPomo.Source.DataStructure;
using Xunit;

namespace MiniPomo.Tests
{
    public class SpewFilterTests
    {
        [Fact]
        public void MatchesExecutableAndTitleAsCaseInsensitiveRegex()
        {
            // Title is a regex, so You.*be matches YouTube, and both fields ignore case. "Mail"
            // fails on the title even though the program matches.
            var filter = new SpewFilter { ExecutableName = "Firefox", Title = "You.*be" };
            Assert.True(filter.IsFilterMatching("FIREFOX", "Watching YouTube videos"));
            Assert.False(filter.IsFilterMatching("firefox", "Mail"));
            Assert.False(filter.IsFilterMatching("chrome", "YouTube"));
        }

        [Fact]
        public void TitleOnlyFilterFromSpewXmlMatchesAnyProgram()
        {
            // LoadSpewXml sets a missing exename attribute as null.
            var filter = new SpewFilter { ExecutableName = null, Title = "reddit" };
            Assert.Null(filter.ExecutableName);
            Assert.True(filter.IsFilterMatching("chrome", "Reddit - front page"));
            // A null program filter matches any program, even a null one.
            Assert.True(filter.IsFilterMatching(null, "reddit"));
            Assert.False(filter.IsFilterMatching("chrome", "News"));
        }

        [Fact]
        public void AllowanceIsExceededOnlyPastTheAllowedSecondsOfTheCycle()
        {
            var filter = new SpewFilter { AllowedTime = 60, CycleTimeLimit = 3600 };
            // Exactly 60 s of the 60 allowed is not exceeded and leaves 0; 61 s is exceeded.
            // ResetSpewed restores the full 60.
            Assert.False(filter.CheckSpewer(60));
            Assert.Equal(0, filter.TimeLeft.TotalSeconds);
            Assert.True(filter.CheckSpewer(61));
            filter.ResetSpewed();
            Assert.Equal(60, filter.TimeLeft.TotalSeconds);
        }

        [Fact]
        public void AllowFlagSwitchesBetweenBlackAndWhiteList()
        {
            var filter = new SpewFilter { Allow = true };
            Assert.Equal(SpewFilter.WhiteList, filter.TypeOfList);
            // Allow and TypeOfList are one setting seen two ways; changing either changes the
            // other.
            filter.TypeOfList = SpewFilter.BlackList;
            Assert.False(filter.Allow);
        }
    }
}
