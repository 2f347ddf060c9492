using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using MiniPomo.Source.LogicStuff.ActivityMonitoring;
using MiniPomo.Source.UtilsAndLog;
using Xunit;

namespace MiniPomo.Tests
{
    public class ReportAndActivityTests
    {
        [Fact]
        public void ProgressorReportsTheShareOfStepsDone()
        {
            var progress = new Progressor(4);
            var seen = new List<double>();
            progress.ProgressBumpChanged += (o, e) => seen.Add(e.Progress);
            progress.Bump();
            progress.Bump();
            // Setting Total restarts the count: the next bumps give 1/2 and 2/2, and a third is
            // held at 1.0.
            progress.Total = 2;
            progress.Bump();
            progress.Bump();
            progress.Bump();
            Assert.Equal(new[] { 0.25, 0.5, 0.5, 1.0, 1.0 }, seen);
        }

        [Fact]
        public void ReportPeriodsAreCutByWeekUpToTheEndDate()
        {
            // The first period ends at midnight, seven days after the start day, so the 15:00
            // start time is dropped. The last period is cut short at the end date, not at 22
            // March.
            var periods = DateHelper.DecoupeTimeSpan(new DateTime(2026, 3, 1, 15, 0, 0), new DateTime(2026, 3, 18), DateHelper.Weekly);
            Assert.Equal(3, periods.Count);
            Assert.Equal(new DateTime(2026, 3, 8), periods[0].Item2);
            Assert.Equal(new DateTime(2026, 3, 18), periods[2].Item2);
            // A period code that is not known, 9 here, gives null, not an empty list.
            Assert.Null(DateHelper.DecoupeTimeSpan(DateTime.Now, DateTime.Now, 9));
        }

        [Fact]
        public void RangeChangesRaiseOneResetNotification()
        {
            var list = new AddRangeObservableCollection<int> { 1, 2 };
            var events = new List<NotifyCollectionChangedAction>();
            list.CollectionChanged += (o, e) => events.Add(e.Action);
            // Each range call raises a single Reset, not one event per item: five item changes
            // give two events.
            list.AddRange(new[] { 3, 4, 5 });
            list.RemoveRange(new[] { 1, 4 });
            Assert.Equal(new[] { 2, 3, 5 }, list);
            Assert.Equal(2, events.Count);
            Assert.All(events, action => Assert.Equal(NotifyCollectionChangedAction.Reset.ToString(), action.ToString()));
        }
    }
}
