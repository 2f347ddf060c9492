using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.UtilsAndLog;
using TimelineLibrary;

namespace MiniPomo.Source.WindowsXaml
{
    public class AskEventDateArgs : EventArgs
    {
        public DateTime Date;
        public bool Hibound;
        public bool Lowbound;

        public AskEventDateArgs(DateTime d, bool hi, bool low)
        {
            Date = d;
            Hibound = hi;
            Lowbound = low;
        }
    }

    public class CurrentDateArgs : EventArgs
    {
        public DateTime Date;

        public CurrentDateArgs(DateTime d)
        {
            Date = d;
        }
    }

    /// <summary>
    /// Interaction logic for TimeLineControl.xaml
    /// </summary>
    public partial class TimeLineControl : UserControl
    {
		public event EventHandler<AskEventDateArgs> AskEventDateChanged;
		public event EventHandler<CurrentDateArgs> CurrentDateChanged;

        HashSet<DateTime > _daysLoaded = new HashSet <DateTime> ();
        List<TimelineEvent> _events;
        DateTime _date = DateTime.Now.Date;
        DateTime _olddate = DateTime.Now.Date;


        /// <summary>
        /// constructor
        /// </summary>
        public TimeLineControl()
        {
            InitializeComponent();
            // The first load waits for TimelineReady, so listeners add events only once the tray
            // can take them.
            Timeline.TimelineReady += (sender, args) =>
            {
				LoadDataByDate(DateTime.Now.Date);
                OnCurrentDateChanged(new CurrentDateArgs(DateTime.Now.Date));
			};

			Timeline.CurrentDateChanged += (sender, args) =>
			{
				TryLoadData(Timeline.CurrentDateTime);
			};
		}
        //colors of events
        int m_color ;
        List<string> m_colornames =
            new List<string > ()
            {
                "Blue",  "Brown",  "BlueViolet", "CadetBlue", "CornflowerBlue", "Crimson", "DodgerBlue", "Yellow","Brown","DarkGreen",
            };

        /// <summary>
        /// fire up event for load event by date.
        /// all this mechanism of loading events on need saves a lot of processing when dates are established.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnAskEventDateChanged(object args)
        {
            AskEventDateArgs dateArgs = args as AskEventDateArgs;
            // The request is dropped silently when nobody listens or the argument is not an
            // AskEventDateArgs.
            if (AskEventDateChanged != null && dateArgs != null)
            {
                AskEventDateChanged(this, dateArgs);
            }
        }

        protected virtual void OnCurrentDateChanged(object args)
        {
            CurrentDateArgs dateArgs = args as CurrentDateArgs;
            if (CurrentDateChanged != null && dateArgs != null)
            {
                CurrentDateChanged(this, dateArgs);
            }
        }
        /// <summary>
        /// try load needed events based on new current date event
        /// </summary>
        /// <param name="day"></param>
		private void TryLoadData(DateTime day)
		{
            // CurrentDateChanged fires only when scrolling crosses into another day, not on every
            // move within a day.
            if (_olddate.Date != day.Date)
            {
	            _olddate= day.Date;
                OnCurrentDateChanged(new CurrentDateArgs (day));
            }

            var thisday = _date.Date;
            var dayofyear = thisday.DayOfYear;


            // Reloads only on a new day-of-year that is a multiple of TimeLineWindow; with a
            // window of 7, day 14 reloads but day 15 does not.
            if (dayofyear != day.Date.DayOfYear && day.DayOfYear % ProgParameters.TimeLineWindow == 0)
            {
                LoadDataByDate(day.Date );
 				_date = day;
			}
		}
        /// <summary>
        /// ask the listeners to load the events around the given date.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="hi"></param>
        /// <param name="low"></param>
        private void LoadDataByDate(DateTime date, bool hi = true, bool low = true)
        {
            OnAskEventDateChanged(new AskEventDateArgs(date, hi, low));
        }
        /// <summary>
        /// set a new scroll position in the control
        /// </summary>
        /// <param name="date"></param>
        public void SetCurrentDate(DateTime date)
        {
            Timeline.CurrentDateTime = date;
            // Runs the same day-change and reload checks as a user scroll would.
            TryLoadData(date);
        }
        /// <summary>
        /// clean up only current events and start building a new set of events
        /// </summary>
        public void PrepareToLoadEvents()
        {
            _events = new List<TimelineEvent>();
        }
        public void AddTimeEvent(TimeEvent ev, IconCache.CacheReturn getIcon)
        {
            var timelineEvent = new TimelineEvent();

            timelineEvent.StartDate = ev.StartDate;
            timelineEvent.EndDate = ev.StartDate.AddSeconds(ev.LenSeconds);

            timelineEvent.Title = ev.ExecName;
            // A start of 09:00 with 5430 seconds reads "09:00..10:30 90m", because the minutes are
            // truncated from 90.5.
            timelineEvent.Description = ev.StartDate.ToShortDateString() + " - " + ev.StartDate.ToShortTimeString() + ".." + timelineEvent.EndDate.ToShortTimeString() + " " + (int)TimeSpan.FromSeconds(ev.LenSeconds).TotalMinutes + "m";

            // The ten colour names repeat in turn, so the eleventh event takes the first colour.
            // The counter is not reset by PrepareToLoadEvents.
            timelineEvent.EventColor = m_colornames[m_color++ % m_colornames.Count];
            // The event gets an icon only when the cache reports GotIcon; otherwise it has none.
            if (getIcon.ReturnMsg == IconCache.GotIcon) timelineEvent.EventIcon = getIcon.Icon;
            _events.Add(timelineEvent);
        }

        public void ShowEvents ( DateTime minTime , DateTime maxTime , DateTime gotodate )
        {
            // With no events, the tray keeps its previous range, events and position.
            if (!_events.Any()) return;
            Timeline.MinDateTime = minTime;
            Timeline.MaxDateTime = maxTime;
            // ToList hands the tray a new list, so later AddTimeEvent calls do not change what it
            // shows.
            Timeline.ResetEvents ( _events.ToList() , false);
            Timeline.CurrentDateTime = gotodate;
        }

        public void RefreshEvent ( )
        {
           Timeline.RefreshEvents (false );
        }


        public void Reload ( )
        {
            Timeline.Reload ();
        }

        public void ScrollToFirstEvent ( )
        {
            Timeline.CurrentDateTime = Timeline.TimelineEvents.First().StartDate;
        }

        public void ForceLoad ( )
        {
            // Asks listeners for yesterday with both bounds set.
            LoadDataByDate ( DateTime.Now.AddDays(-1).Date );
            Timeline.UpdateLayout();
        }
    }
}
