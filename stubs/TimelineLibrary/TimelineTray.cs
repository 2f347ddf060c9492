// Stand-in for TimelineLibrary.dll (a timeline drawing control), which no package registry
// serves. It draws nothing: it holds the range, position and events the program sets, raises
// TimelineReady once it is loaded and CurrentDateChanged when the position moves.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TimelineLibrary
{
    public class TimelineEvent
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string EventColor { get; set; }
        public BitmapSource EventIcon { get; set; }
    }

    public class TimelineTray : Control
    {
        private DateTime _currentDateTime;

        public event EventHandler TimelineReady;
        public event EventHandler CurrentDateChanged;

        public DateTime MinDateTime { get; set; }
        public DateTime MaxDateTime { get; set; }
        public List<TimelineEvent> TimelineEvents { get; private set; } = new List<TimelineEvent>();

        public DateTime CurrentDateTime
        {
            get { return _currentDateTime; }
            set
            {
                if (_currentDateTime == value)
                    return;
                _currentDateTime = value;
                CurrentDateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public TimelineTray()
        {
            Loaded += (sender, args) => TimelineReady?.Invoke(this, EventArgs.Empty);
        }

        public void ResetEvents(List<TimelineEvent> events, bool fireEvents)
        {
            TimelineEvents = events;
        }

        public void RefreshEvents(bool fireEvents)
        {
            InvalidateVisual();
        }

        public void Reload()
        {
            InvalidateVisual();
        }
    }
}
