using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace MiniPomo.Tests
{
    public class TodoTests
    {
        /// <summary>
        /// The selected "-Old task" counts as selected but is left out of the urgent list.
        /// </summary>
        private const string Xml =
            "<pomo><activity name=\"Work\" uid=\"11111111-1111-1111-1111-111111111111\" tracked=\"true\">" +
            "<task name=\"Write report\" pomolen=\"4\" pomodone=\"1\" uid=\"22222222-2222-2222-2222-222222222222\" selected=\"true\" priority=\"B\" />" +
            "<task name=\"Mail\" pomolen=\"1\" pomodone=\"0\" uid=\"33333333-3333-3333-3333-333333333333\" selected=\"false\" priority=\"C\" />" +
            "<task name=\"-Old task\" pomolen=\"2\" pomodone=\"0\" uid=\"44444444-4444-4444-4444-444444444444\" selected=\"true\" priority=\"D\" />" +
            "</activity></pomo>";

        [Fact]
        public void LoadsSelectsUpdatesAndSavesTheTodoList()
        {
            var data = new DataActivityModel(Xml);
            var selected = data.GetSelectedTasks().ToList();
            // Selection follows the selected attribute in document order, whatever the name looks
            // like.
            Assert.Equal(new[] { "Write report", "-Old task" }, selected.Select(t => t.TaskName));

            var report = selected[0];
            var done = new PomoTask { Uid = report.Uid, TaskName = report.TaskName, PomoLen = 4, PomoDone = 2, Selected = true, Priority = "B" };
            Assert.True(data.UpdateTask(done));
            // Tasks are matched by Uid; an unknown Uid gives false and changes nothing.
            Assert.False(data.UpdateTask(new PomoTask { Uid = Guid.NewGuid(), TaskName = "x" }));

            // The finally block deletes the temp file even when an assertion fails.
            var file = Path.GetTempFileName();
            try
            {
                TodoStorage.Save(data.ActivityList().ToList(), file);
                var back = TodoStorage.Load(file);
                var task = back.Single().TaskLists.First(t => t.Uid == report.Uid);
                Assert.Equal(2, task.PomoDone);
                Assert.Equal("B", task.Priority);
                Assert.True(back.Single().Tracked);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MergeRemovesEveryActivityMissingFromTheNewList()
        {
            // Builds three activities whose uids begin with the digit repeated eight times, e.g.
            // "22222222-1111-…".
            var data = new DataActivityModel("<pomo>" + string.Concat(new[] { "1", "2", "3" }.Select(n =>
                "<activity name=\"A" + n + "\" uid=\"" + new string(n[0], 8) + "-1111-1111-1111-111111111111\" tracked=\"true\" />")) + "</pomo>");
            // Every activity not in the passed list is dropped, leaving only A1.
            data.MergeList(data.ActivityList().Take(1).ToList());
            Assert.Equal(new[] { "A1" }, data.ActivityList().Select(a => a.ActivityName));
        }

        [Fact]
        public void UrgentListPutsSelectedTasksFirstAndLeavesOutDeletedOnes()
        {
            var data = new DataActivityModel(Xml);
            // Selected tasks come first, then unselected ones; "-Old task" is absent.
            Assert.Equal(new[] { "Write report", "Mail" }, data.GetUrgentTask().Select(t => t.TaskName));
        }

        [Fact]
        public void ActivityIsFinishedOnlyByItsClosingMarkAndIsMaybeWhileTyped()
        {
            // Both resources are regex patterns. The finished one needs the closing '#', and its
            // group 1 holds the name.
            var finished = Properties.Resources.resTodoView_cs0_s_s_;
            var maybe = Properties.Resources.resTodoView_cs1_s_;
            Assert.DoesNotMatch(finished, "#W");
            Assert.Matches(maybe, "#W");
            Assert.Equal("Work", Regex.Match("#Work#", finished).Groups[1].Value);
            // A task line with its counts must not be taken for an activity being typed.
            Assert.DoesNotMatch(maybe, "Write report 0p/2p");
        }

        [Fact]
        public void TaskWithoutItsCountsDoesNotLoad()
        {
            // A task lacking pomolen and pomodone fails to load, as does truncated XML.
            Assert.ThrowsAny<Exception>(() => new DataActivityModel(
                "<pomo><activity name=\"A\" uid=\"11111111-1111-1111-1111-111111111111\" tracked=\"false\"><task name=\"t\" selected=\"true\" /></activity></pomo>"));
            Assert.Throws<XmlException>(() => new DataActivityModel("<pomo><activity"));
        }
    }
}
