using System;
using System.Collections.Generic;
using System.Linq;
using MiniPomo.Source.Database;
using Xunit;

namespace MiniPomo.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void SessionCrossingMidnightIsSplitBetweenTheDaysByRatio()
        {
            // 23:00 to 02:00 spans 3 hours: 1 hour before midnight gives 1/3, and the 2 hours
            // after give 2/3.
            var parts = DbLogging.SplitByDay(new DateTime(2026, 3, 1, 23, 0, 0), new DateTime(2026, 3, 2, 2, 0, 0));
            Assert.Equal(2, parts.Count);
            Assert.Equal(1.0 / 3, parts[0].Ratio, 6);
            Assert.Equal(new DateTime(2026, 3, 2), parts[0].DayEnd);
            Assert.Equal(new DateTime(2026, 3, 2), parts[1].DayBegin);
            Assert.Equal(2.0 / 3, parts[1].Ratio, 6);

            // A zero-length session still yields one part, with ratio 1 rather than NaN.
            var sameDay = DbLogging.SplitByDay(new DateTime(2026, 3, 1, 9, 0, 0), new DateTime(2026, 3, 1, 9, 0, 0));
            Assert.Equal(1, sameDay.Single().Ratio);
        }

        [Fact]
        public void DayScoresTheHighestRunningTotalAndItsDistanceToTheDayBefore()
        {
            var day1 = new DateTime(2026, 3, 1);
            // The hours are given out of order. Day 1 keeps its highest total, 2000, and day 2's
            // 1500 is 500 below it, so Distance is -500 and UpScore is false.
            var days = DbLogging.ScoreByDay(new List<HourlyScore>
            {
                new HourlyScore { ScoreDate = day1.AddHours(11), Score = 2000 },
                new HourlyScore { ScoreDate = day1.AddHours(10), Score = 1000 },
                new HourlyScore { ScoreDate = day1.AddDays(1).AddHours(10), Score = 1500 }
            });
            Assert.Equal(new long[] { 2000, 1500 }, days.Select(d => d.Score));
            Assert.Equal(-500, days[1].Distance);
            Assert.False(days[1].UpScore);
        }

        [Fact]
        public void TopSpewersSumsEachProgramAcrossSessionsLongestFirst()
        {
            // game's two sessions sum to 150 s and rank above mail's single 100 s.
            var top = DbLogging.TopSpewers(new[]
            {
                new ExecutableName { ExecName = "mail", TotalOnFocus = 100 },
                new ExecutableName { ExecName = "game", TotalOnFocus = 90 },
                new ExecutableName { ExecName = "game", TotalOnFocus = 60 }
            });
            Assert.Equal(new[] { "game", "mail" }, top.Select(p => p.ExecName));
            Assert.Equal(TimeSpan.FromSeconds(150), top[0].FocusTime);
        }

        [Fact]
        public void TaskLoggingBuildsEachEventType()
        {
            // The argument of CreateSessionStart ends up in PomoLen.
            var start = TaskLogging.CreateSessionStart(5);
            Assert.Equal(TaskLogging.EventSessionStart, start.EventType);
            Assert.Equal(5, start.PomoLen);

            // 5 done out of 4 planned is an overrun; exactly 4 of 4 is not.
            var pomo = TaskLogging.CreatePomoLogging(new PomoTask { TaskName = "report", PomoDone = 5, PomoLen = 4 });
            Assert.Equal(TaskLogging.EventPomoLog, pomo.EventType);
            Assert.True(pomo.OverRun);
            Assert.False(TaskLogging.CreatePomoLogging(new PomoTask { TaskName = "r", PomoDone = 4, PomoLen = 4 }).OverRun);

            // The window title is stored unchanged in ExeName.
            var spew = TaskLogging.CreateSpewNotify("game - level 1");
            Assert.Equal(TaskLogging.EventSpewNotify, spew.EventType);
            Assert.Equal("game - level 1", spew.ExeName);
        }
    }
}
