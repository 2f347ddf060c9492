using System;
using System.Collections.Generic;
using System.Threading;
using MiniPomo.Source.UtilsAndLog;
using MiniPomo.Source.Win32Api;
using Xunit;

namespace MiniPomo.Tests
{
    public class ScoreAndReminderTests
    {
        [Fact]
        public void CompletedPomodorosRaiseTheMultiplierAndAFinishedTaskGivesABonus()
        {
            var score = new HighScore(null);
            var first = new PomoTask { Uid = Guid.NewGuid(), TaskName = "a", PomoDone = 1, PomoLen = 2 };
            // Each completed pomodoro raises TaskMultiplier: 2.0 after the first and 3.0 after the
            // second.
            score.PomoTaskCompleted(first);
            Assert.Equal(2.0, score.TaskMultiplier);
            score.Score = 1234;
            // b finishes its task (1 of 1) and adds a tenth of the score: 1234 / 10 = 123 after
            // truncation.
            score.PomoTaskCompleted(new PomoTask { Uid = Guid.NewGuid(), TaskName = "b", PomoDone = 1, PomoLen = 1 });
            Assert.Equal(1234UL + 123, score.Score);
            Assert.Equal(3.0, score.TaskMultiplier);

            // An interruption sets ScoreMultiplier back to 1.0.
            score.UserInteruptTracking();
            Assert.Equal(1.0, score.ScoreMultiplier);
        }

        [Fact]
        public void FocusMultiplierGrowsWhileTheSameProgramKeepsTheFocus()
        {
            var score = new HighScore(null);
            score.CurrentFocus("editor");
            // Two calls a moment apart leave the multiplier near 1.0, checked only to 2 decimals;
            // a new program resets it to exactly 1.0.
            score.CurrentFocus("editor");
            Assert.Equal(1.0, score.FocusTimeSpanMultiplier, 2);
            score.CurrentFocus("game");
            Assert.Equal(1.0, score.FocusTimeSpanMultiplier);
        }

        [Fact]
        public void WholeScoreGivesLevelAndPercentIntoTheNextLevel()
        {
            var score = new HighScore(null) { WholeScoreToProgress = 81000 };
            Assert.Equal(1UL, score.Level);
            Assert.Equal(50, score.XpProgress);
        }

        [Fact]
        public void SlackIsRaisedOnceAtACheckpointWhenTooFewPomodorosAreDone()
        {
            var slack = new AntiDaySlack();
            var raised = 0;
            slack.DailySlackChanged += (o, e) => raised++;
            var day = DateTime.Now.Date;
            // 9:59 is before the 10:00 checkpoint. At 10:00, with no pomodoro done, slack is
            // raised, and at 10:30 it is not raised again. After three pomodoros the 12:00
            // checkpoint passes, so the event fires once.
            Assert.False(slack.CheckPoint(day.AddHours(9).AddMinutes(59)));
            Assert.True(slack.CheckPoint(day.AddHours(10)));
            Assert.False(slack.CheckPoint(day.AddHours(10).AddMinutes(30)));
            slack.PomoDone();
            slack.PomoDone();
            slack.PomoDone();
            Assert.False(slack.CheckPoint(day.AddHours(12)));
            Assert.Equal(1, raised);
        }

        [Fact]
        public void WorkRatioCountsOnlyTimeBetweenResumeAndPause()
        {
            var ratio = new WorkChronoRatio();
            // Before any Resume, WorkRatio is 0, not NaN.
            Assert.Equal(0, ratio.WorkRatio);
            ratio.Resume();
            Thread.Sleep(100);
            ratio.Pause();
            var afterWork = ratio.WorkRatio;
            // The ratio is measured in real time, so the sleeps matter. Time after Pause adds to
            // the total but not to work, so the ratio falls.
            Assert.True(afterWork > 0.5);
            Thread.Sleep(200);
            Assert.True(ratio.WorkRatio < afterWork);
        }

        [Fact]
        public void InputRatioIsTheShareOfActivePollsOnceTheWindowIsFull()
        {
            var watcher = new UserAwayAndSoundWatcher();
            var queue = new Queue<int>();
            // Every fourth poll is 0, so a full window gives 0.75; this is exact only when
            // QueueLen is a multiple of 4. One poll short of a full window gives 0.
            for (var i = 0; i < UserAwayAndSoundWatcher.QueueLen - 1; i++)
                queue.Enqueue(i % 4 == 0 ? 0 : 1);
            Assert.Equal(0, watcher.InputToSleepRatio(queue));
            queue.Enqueue(1);
            Assert.Equal(0.75, watcher.InputToSleepRatio(queue));
        }
    }
}
