/*
 * Shows a hidden, draggable window with a timeline of logged program activity and a live view that
 * follows the timeline's position. Whenever the timeline asks for a date, on a periodic refresh,
 * or when OnMarkerChanged is raised, LoadTheDay reads a range of time entries around that date
 * from the database. PopulateTimeEvents then merges consecutive entries into events, hands them to
 * the TimeLineControl with icons, and publishes them through the static CurrentTimeEvents. A 100
 * ms timer lets the live view move only after the timeline has been still for half a second.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using MiniPomo.Source.WindowsXaml;
using Polenter.Serialization;
using Microsoft.Win32;
using System.ComponentModel;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.Database;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Interaction logic for TimeLineView.xaml
    /// </summary>
    public partial class TimeLineView : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Paired index by index with _days: Day is 1 day, Week is 7 and Month is 31.
        /// </summary>
        readonly List<string> _items = new List<string> { @"Day", @"Week", @"Month" };
        readonly List<int> _days = new List<int> { 1, 7, 31 };
        readonly IconCache _iconCache = new IconCache();
        /// <summary>
        /// Kept next to MakeKey, which builds its keys from an executable name and a start date.
        /// </summary>
        private HashSet<String> _eventKeys = new HashSet<string>();
        readonly System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Time of the most recent timeline move; the debounce timer compares it with the current
        /// time.
        /// </summary>
        private DateTime _lastuptime;
        private DateTime _currDateTime;
        private Boolean _moved = false;
        readonly Object _locker = new Object();
        readonly System.Timers.Timer _timerrefresh = new System.Timers.Timer();
        int _refreshinterval;
        /// <summary>
        /// Given in minutes and turned into milliseconds, so 5 gives 300000 ms; zero or less stops
        /// the refresh timer.
        /// </summary>
        public int RefreshInterval
        {
            get { return _refreshinterval; }
            set
            {
                _refreshinterval = value;
                if (value > 0)
                {
                    _timerrefresh.Interval = value * 1000 * 60;
                    _timerrefresh.Enabled = true;
                    _timerrefresh.Start();
                }
                else
                {
                    _timerrefresh.Stop();
                }
            }
        }
        
        Object _lockerrefresh = new Object();
        /// <summary>
        /// Static, so each window instance subscribes, and one OnMarkerChanged call reloads every
        /// open timeline.
        /// </summary>
        private static event EventHandler ViewChanged;

        private static Object locker = new Object();

        // Invoke the view changed event handler.
        public static void OnMarkerChanged()
        {
            if (ViewChanged != null)
            {
                ViewChanged(null, new EventArgs());
            }
        }
        
        private static List<TimeEvent> _listevent = new List<TimeEvent>();

        public TimeLineView()
        {
            InitializeComponent();

            this.Visibility = Visibility.Hidden;
            // Closing is cancelled and the window is only hidden, so the same instance and its
            // timers stay in use.
            Closing += (o, e) => { e.Cancel = true; Visibility = Visibility.Hidden; };
            ComboBox.DataContext = this;
            this.MouseLeftButtonDown += (o, e) =>
            {
                this.DragMove();
            };

            DateStart.Text = DateTime.Now.ToShortDateString();

            DateStart.SelectedDateChanged += (sender, args) =>
            {
if (DateStart.SelectedDate != null) MyTimeLine.SetCurrentDate(DateStart.SelectedDate.Value);
            };
            
            // The timeline asks for data through this event and passes itself as sender, which
            // PopulateTimeEvents later casts back to TimeLineControl.
            MyTimeLine.AskEventDateChanged += LoadTheDay;
            
            MyTimeLine.CurrentDateChanged += (sender, args) =>
            {
                CurrDate.Text = args.Date.ToLongDateString();
            };

            // Every move records the time and sets _moved under _locker, so the timer handler sees
            // the flag and the timestamp together.
            MyTimeLine.Timeline.CurrentDateChanged += (sender, args )  =>
                                                        {
                                                            lock(_locker)
                                                            {
                                                              _lastuptime = DateTime.Now;
                                                              _moved = true;
                                                            }
                                                            _currDateTime = MyTimeLine.Timeline.CurrentDateTime;
                                                        };
            
            
            // Runs on a thread-pool thread every 100 ms and acts only after 0.5 s without a move;
            // for example, moves at 0.0 s and 0.3 s lead to one GotoDate call at about 0.9 s.
            _timer.Elapsed += ((sender, args)  =>
                                    {
                                        if (_moved)
                                        {
                                            if (DateTime.Now.Subtract(_lastuptime).TotalSeconds > 0.5)
                                            {
                                                lock(_locker)
                                                {
                                                    _moved = false;
                                                    // The live view belongs to the UI thread, so the
                                                    // call is queued on the dispatcher and not made from
                                                    // the timer thread.
                                                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background
                                                                                ,new Action(() =>
                                                                                                {
                                                                                                    LiveView.GotoDate(_currDateTime);
                                                                                                })
                                                                               );
                                                     
                                            }
                                        }
                                    }
                });
            _timer.Interval = 100;
            _timer.Enabled = true;
            _timer.Start();

            // Takes _lockerrefresh, as LoadTheDay does, and queues a reload of the current time
            // while RefreshInterval is positive.
            _timerrefresh.Elapsed += ((sender, args)  =>
            {
                lock(_lockerrefresh)
                {
                    if (RefreshInterval > 0)
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Background
                            , new Action(() =>
                            {
                                LoadTheDay(MyTimeLine,
                                           new AskEventDateArgs(DateTime.Now, true, true));
                            })
                            );
                    }
                }
            });

            // Sets only the interval; the timer stays stopped until RefreshInterval is given a
            // positive value, which also replaces this value.
            _timerrefresh.Interval = 120000;
            ComboBox.SelectedIndex = 1;

            _timer.Start();

            // The reload is queued at background priority on this window's dispatcher, because the
            // event can be raised from any thread.
            ViewChanged += ((sender, args)  =>
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Background
                                                                                , new Action(() =>
                                                                                {
                                    LoadTheDay(MyTimeLine,
                                               new AskEventDateArgs(DateTime.Now, true,true));
                                    
                                                                                })
                                                                               );
            });
            
        }
        
        /// <summary>
        /// Joins the executable name and the start date text with no separator.
        /// </summary>
        private string MakeKey(TimeEvent e)
        {
            return e.ExecName + e.StartDate.ToString();
        }

        /// <summary>
        /// The lock covers reading and replacing the reference only; callers receive the same list
        /// object.
        /// </summary>
        public static List<TimeEvent> CurrentTimeEvents
        {
            get
            {
                lock(locker)
                {
                    return _listevent;
                }

            }
            set
            {
                lock (locker)
                {
                    _listevent = value;
                }
                    
            }
        }

        private List<TimeEvent> _timeEntries = new List<TimeEvent>();
        private Boolean _timeEntriesInit = false;
        private DateTime _minDate;
        private DateTime _maxDate;
        /// <summary>
        /// Set ten years back so the first requested date can't match it and always loads.
        /// </summary>
        private DateTime _lastLoading =DateTime.Now.AddYears(-10);

        private void LoadTheDay(object sender, AskEventDateArgs args)
        {
            lock (_lockerrefresh)
            {
                List<TimeEvent> timeEvents = new List<TimeEvent>();
                // A request for the same date as the last load is skipped; refreshes pass
                // DateTime.Now, which almost always differs.
                if (_lastLoading == args.Date)
                {
                    return;
                }
                _lastLoading = args.Date;
                using (DbLogging db = new DbLogging(UserStuff.EntityConnectionStringBuilder()))
                {
                    // The range covers TimeLineWindow + 1 days on each side; with a window of 3
                    // and a date on the 10th, it reads from the 6th to the 14th at the same time
                    // of day.
                    _maxDate = args.Date.AddDays(ProgParameters.TimeLineWindow + 1);
                    _minDate = args.Date.AddDays(-(ProgParameters.TimeLineWindow + 1));
                    _timeEntries = db.GetTimeEntries(_minDate, _maxDate);

                    _timeEntriesInit = true;
                }
                PopulateTimeEvents(sender, timeEvents);
            }
        }

        private void PopulateTimeEvents(object sender, List<TimeEvent> timeEvents)
        {
            TimeEvent current = null;

            // Consecutive entries are merged: a new event starts only when the program changes and
            // the new entry lasts longer than MinFocus seconds. With MinFocus 3, the entries A 10
            // s, A 5 s, B 2 s and C 20 s give A 17 s and C 20 s.
            foreach (TimeEvent t in _timeEntries)
            {
                if(current == null)
                {
                    current = t;
                    continue;
                }
                if (current.ExecName != t.ExecName && t.LenSeconds > ConfigAndPreference.ProgParameters.MinFocus)
                {
                    timeEvents.Add(current);
                    current = t;
                }
                else
                {
                    // Adds to the first entry of the run, so that object in _timeEntries is
                    // changed too.
                    current.LenSeconds += t.LenSeconds;
                }
            }
            // Without this line the last run would be lost; an empty range adds nothing.
            if(current != null) timeEvents.Add(current);
            
            ((TimeLineControl)sender).PrepareToLoadEvents();
            foreach (TimeEvent t in timeEvents)
            {
                ((TimeLineControl)sender).AddTimeEvent(t, _iconCache.GetIcon(t.ExecName));
            }
            ((TimeLineControl)sender).ShowEvents(_minDate, _maxDate,_lastLoading);
            // Published after the control has been loaded, so readers get the same merged events
            // that are shown.
            CurrentTimeEvents = timeEvents;
        }

        private void Button1_OnClick(object sender, RoutedEventArgs e)
        {
            // Hides the window, as closing does, and leaves the timers running.
            this.Visibility = Visibility.Hidden;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
