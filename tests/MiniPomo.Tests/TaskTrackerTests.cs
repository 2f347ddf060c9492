using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using MiniPomo.Source.ConfigAndPreference;
using Xunit;

namespace MiniPomo.Tests
{
    public class TaskTrackerTests
    {
        /// <summary>
        /// Test double: records each task it is asked about and always answers true, so the run
        /// never waits on a user.
        /// </summary>
        private class Answer : IGuiAskNextTask
        {
            public readonly List<string> Asked = new List<string>();

            public bool AskNextTask(ref PomoTask task)
            {
                Asked.Add(task.TaskName);
                return true;
            }
        }

        private static UserPreference Short(double work)
        {
            // Times are minutes (see the last test: 25 becomes 1500000 ms), so 0.002 is 120 ms and
            // 0.001 is 60 ms. Short(10) keeps the work period far beyond the 5 s waits below.
            return new UserPreference { TimePomoAtWork = work, TimeSmallBreak = 0.002, TimeLongBreak = 0.002, NumPomoCycle = 4 };
        }

        [Fact]
        public void RunsWorkBreakAskForEachTaskThenRaisesDone()
        {
            var answer = new Answer();
            var tracker = new TaskTracker(answer) { Preference = Short(0.001) };
            var states = new List<int>();
            var changed = new List<string>();
            PomoTrackingDoneArgs done = null;
            tracker.PomoStateChanged += (o, e) => states.Add(e.PomoState);
            tracker.PomoTaskChanged += (o, e) => changed.Add(e.NewTask.TaskName + e.NewTask.PomoDone);
            tracker.PomoTrackingDoneChanged += (o, e) => done = e;
            var tasks = new List<PomoTask>
            {
                new PomoTask { TaskName = "first", PomoLen = 2 },
                new PomoTask { TaskName = "second", PomoLen = 1 }
            };

            // Called directly, with no BackgroundWorker, so the whole run happens on the test
            // thread and cannot be cancelled.
            tracker.StartTracking(null, new DoWorkEventArgs(tasks));

            // Only two work periods run: each task is asked about after one pomodoro, so "first"
            // ends at 1 of 2. The first break is the long one.
            Assert.Equal(new[] { TaskTracker.PomoInProgress, TaskTracker.PomoLongBreak, TaskTracker.PomoInProgress, TaskTracker.PomoSmallBreak }, states);
            Assert.Equal(new[] { "first1", "second1" }, changed);
            Assert.Equal(new[] { "first", "second" }, answer.Asked);
            Assert.NotNull(done);
            // 3 is the sum of the PomoLen values (2 + 1); 2 is the pomodoros actually finished.
            Assert.Equal(3, tracker.TotalPomo);
            Assert.Equal(2, tracker.TotalDone);
        }

        [Fact]
        public void CancelStopsTheRunWithoutCountingThePomodoro()
        {
            var tracker = new TaskTracker(new Answer()) { Preference = Short(10) };
            var task = new PomoTask { TaskName = "long", PomoLen = 1 };
            var doneRaised = false;
            tracker.PomoTrackingDoneChanged += (o, e) => doneRaised = true;
            var started = new ManualResetEvent(false);
            var finished = new ManualResetEvent(false);
            RunWorkerCompletedEventArgs result = null;
            // Any state change shows the run is under way, which is enough to cancel.
            tracker.PomoStateChanged += (o, e) => started.Set();
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += tracker.StartTracking;
            worker.RunWorkerCompleted += (o, e) => { result = e; finished.Set(); };

            worker.RunWorkerAsync(new List<PomoTask> { task });
            // The 5 s timeouts make a hang fail the test instead of blocking the run.
            Assert.True(started.WaitOne(5000));
            worker.CancelAsync();

            Assert.True(finished.WaitOne(5000));
            Assert.True(result.Cancelled);
            Assert.False(doneRaised);
            // A pomodoro cut off by cancellation must not raise PomoDone.
            Assert.Equal(0, task.PomoDone);
        }

        [Fact]
        public void StopDuringABreakEndsTheRunWithoutAskingForTheNextTask()
        {
            var answer = new Answer();
            // Work ends at once, and the 10-minute breaks keep the cancel inside the long break.
            var tracker = new TaskTracker(answer) { Preference = new UserPreference { TimePomoAtWork = 0.001, TimeLongBreak = 10, TimeSmallBreak = 10, NumPomoCycle = 4 } };
            var inBreak = new ManualResetEvent(false);
            tracker.PomoStateChanged += (o, e) => { if (e.PomoState == TaskTracker.PomoLongBreak) inBreak.Set(); };
            var worker = Run(tracker, new PomoTask { TaskName = "one", PomoLen = 2 }, out var finished);

            Assert.True(inBreak.WaitOne(5000));
            worker.CancelAsync();

            Assert.True(finished.WaitOne(5000));
            Assert.Empty(answer.Asked);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StopWhilePausedEndsTheRun(bool resume)
        {
            var tracker = new TaskTracker(new Answer()) { Preference = Short(10) };
            var paused = new ManualResetEvent(false);
            tracker.PomoStateChanged += (o, e) =>
            {
                // This handler runs on the worker thread; interrupting on entering work leaves the
                // tracker paused in PomoCanceled.
                if (e.PomoState == TaskTracker.PomoInProgress) tracker.InteruptPomodoro();
                if (e.PomoState == TaskTracker.PomoCanceled) paused.Set();
            };
            var worker = Run(tracker, new PomoTask { TaskName = "one", PomoLen = 1 }, out var finished);

            Assert.True(paused.WaitOne(5000));
            // What the main window's Stop does; without the resume the cancel alone ends the wait.
            worker.CancelAsync();
            // Both cases must end: cancel alone, and cancel followed by a resume.
            if (resume) tracker.ResumePomodoro();

            Assert.True(finished.WaitOne(5000));
        }

        private static BackgroundWorker Run(TaskTracker tracker, PomoTask task, out ManualResetEvent finished)
        {
            // A lambda cannot capture an out parameter, so the handler sets a local copy.
            var done = finished = new ManualResetEvent(false);
            var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += tracker.StartTracking;
            worker.RunWorkerCompleted += (o, e) => done.Set();
            worker.RunWorkerAsync(new List<PomoTask> { task });
            return worker;
        }

        [Fact]
        public void PreferenceGivesTheMinutesOfEachPeriod()
        {
            var pref = new UserPreference();
            UserPreference.SetupDefault(pref);
            Assert.Equal(25, pref.GetTimerByPomoState(TaskTracker.PomoInProgress));
            Assert.Equal(5, pref.GetTimerByPomoState(TaskTracker.PomoSmallBreak));
            Assert.Equal(30, pref.GetTimerByPomoState(TaskTracker.PomoLongBreak));
            Assert.Equal(0, pref.GetTimerByPomoState(TaskTracker.PomoCanceled));
            // 25 min × 60000 = 1500000 ms.
            Assert.Equal(1500000, PreferenceHelper.ToMillisec(pref.TimePomoAtWork));
        }
    }
}
