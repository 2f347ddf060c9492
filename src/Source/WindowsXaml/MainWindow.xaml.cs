/*
 * Ties a pomodoro session to desktop activity monitoring in the main WPF window. The constructor
 * builds the helpers in a fixed order. Background workers run the task tracker, the window-info
 * poller, the away/sound watcher and the daily slack monitor. Their event handlers reach the UI
 * through Dispatcher calls, often DispatchAndWait, which blocks the caller until the UI thread has
 * run the action. _mAppstate is a small state machine (standby, running, interrupted) driven by
 * the play button, StopAll and the tracker's done event. InfoContextData is the one data context
 * bound by this window, the balloons, the next-task dialog, the widget and the reminder view.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.Database;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;
using MiniPomo.Source.Win32Api;

namespace MiniPomo.Source.WindowsXaml {
    public partial class MainWindow : Window, IGuiAskNextTask, IDisposable {
        /// <summary>
        /// Values of _mAppstate. ButtonTracking acts only on MainStandBy, MainRunning and
        /// MainInterupted, so with any other value a click on the play button does nothing.
        /// </summary>
        public const int MainStandBy = 1;
        public const int MainAllDone = 2;
        public const int MainRunning = 3;
        public const int MainInterupted = 4;
        /// <summary>
        /// Guards the replacement of TheFilterList in the SetupFilterListChanged handler.
        /// </summary>
        private readonly object _locker = new object();
        private bool _disposed;

        private UserPreference _mPreference;
        private TodoView _mViewcontrol;
        private DataActivityModel _mData;
        private MessageInfo _mInfoballoon;
        private MessagePause _mPauseballoon;
        private TaskTracker _mTracker;
        /// <summary>
        /// Each worker runs one long loop. Only _bgtasktracker is started again for each session
        /// and cancelled; the other three are started once during setup.
        /// </summary>
        private readonly BackgroundWorker _bgtasktracker = new BackgroundWorker();
        private readonly BackgroundWorker _bgwindowinfopoller = new BackgroundWorker();
        private readonly BackgroundWorker _bgawaythread = new BackgroundWorker();
        private readonly BackgroundWorker _bgslackthread = new BackgroundWorker();

        private readonly UserAwayAndSoundWatcher
            _userAwayAndSoundWatcher;

        private readonly AntiDaySlack _antislacking;
        /// <summary>
        /// One dialog instance is reused for every AskNextTask call, and its GetNextTask is read
        /// after it closes.
        /// </summary>
        private readonly AskNextTaskWin _mDialog = new AskNextTaskWin();

        private PomoTimer _mTimer;
        private Storyboard _mStoryboard;
        private Storyboard _mTextStoryboard;
        /// <summary>
        /// Kept current by the GotFocus and LostFocus handlers added in the constructor.
        /// </summary>
        public bool MyFocus = true;
        public InfoContext InfoContextData = new InfoContext();
        public ObservableCollection<LogsEntry> DataTaskLog = new ObservableCollection<LogsEntry>();
        /// <summary>
        /// One DbLogging is shared by task logging, the tracking view, the high score, the reminder
        /// queries and the timetracker refresh, and it is saved when the window closes.
        /// </summary>
        private readonly DbLogging _db = new DbLogging(UserStuff.EntityConnectionStringBuilder());

        /// <summary>
        /// Replaced whenever the spew configuration changes. The WinInfoChanged handler reads it
        /// again on each poll, so a new list takes effect on the next poll.
        /// </summary>
        public static SpewConfig TheFilterList;
        public static SpewMonitor TheSpewMonitor = new SpewMonitor();
        private readonly Widget _mWidget;


        private int _mAppstate = MainStandBy;
        private NativeHandlerForWindows _nativeHandlerForWindows;
        private TreeViewSpewing _treeviewspewing;
        private readonly LogsToDatabase _logtoDb;
        private readonly TripleMessage _tripleMessage;
        private readonly TaskLogging _tasklogging;
        private readonly TaskTrackingView _tasktrackingview;
        private readonly HighScore _hiscore;
        private readonly WorkChronoRatio _workChronoRatio = new WorkChronoRatio();

        private readonly ReminderView _reminderView = new ReminderView();
        private readonly FullscreenWindow _fullscreenWindow;
        private readonly IconCache _iconCache;
        private readonly TimetrackerView _timetrackerView = new TimetrackerView();
        private readonly System.Timers.Timer _timerMinute = new System.Timers.Timer();
        /// <summary>
        /// Maps a window's hash code to the time it was last hidden. NoSpamShow uses this to keep a
        /// window closed for one minute after it went away.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Int32, DateTime> _nospamwindow = new System.Collections.Generic.Dictionary<Int32, DateTime>();

        public MainWindow() {
            InitializeComponent();
            StaticWin32HelperDesktop.ShowTheDesktop();
            IconManager.MainWindow = this;
            ColorPriority.InitColor();
            _tripleMessage = new TripleMessage("stop", "the", "music");
            _fullscreenWindow = new FullscreenWindow(_tripleMessage);
            _iconCache = new IconCache();
            SetupBallonNotify();
            SetupMainView();
            // SetupTaskTracker must run before SetupDefaultPreference, AddHandlerTaskEvent and
            // AddTrackingDoneHandler, which all use _mTracker.
            SetupTaskTracker();
            SetupDefaultPreference();
            SetupPomoTimer();
            AddHandlerTaskEvent();
            AddHandlerTimerEvent();
            // Needs the balloons from SetupBallonNotify and the dialog field, which both exist by
            // now.
            SetupDataContext();
            GotFocus += (obj, ev) => { MyFocus = true; };
            LostFocus += (obj, ev) => { MyFocus = false; };
            MouseLeftButtonDown += (obj, ev) => { DragMove(); };
            AddClosedHandler();
            AddTrackingDoneHandler();
            // The window poller that SetupAntiSpew starts writes through these two at once.
            _logtoDb = new LogsToDatabase();
            _tasklogging = new TaskLogging(_db);
            SetupAntiSpew();
            // The widget shares InfoContextData, so score and timer fields set elsewhere show up
            // on it through binding.
            _mWidget = new Widget { DataContext = InfoContextData };
            _mWidget.Show();
            var spew = new LogViewSpew();
            spew.Show();
            _tasktrackingview = new TaskTrackingView(_db);
            _tasktrackingview.Show();
            // Must exist before SetupBadBehavior subscribes to it. Its handlers call
            // _nativeHandlerForWindows, which SetupAntiSpew has already created.
            _userAwayAndSoundWatcher = new UserAwayAndSoundWatcher();
            SetupBadBehavior();
            _antislacking = new AntiDaySlack();
            SetupAntiSlackAlarm();
            // Until this line runs, _hiscore is null, while the window poller is already running.
            // The WinInfoChanged handler and the pomodoro handlers therefore check it for null.
            _hiscore = new HighScore(_db);
            SetupScoringEvent();
            _timetrackerView.Show();
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so both the query and
            // the view update are run on the UI thread through DispatchAndWait.
            _timerMinute.Interval = ProgParameters.MiniTopSpewPoll;
            _timerMinute.Elapsed += (obj, argv) => { DispatchAndWait(() => { _timetrackerView.UpdateData(_db.TodayTopSpewer()); }); };
            _timerMinute.Start();
        }

        /// <summary>
        /// Shows a window unless it is already visible or was hidden less than a minute ago.
        /// Example: a window closed 40 seconds earlier gives TotalMinutes of about 0.67 and stays
        /// hidden; after 65 seconds it is shown again.
        /// </summary>
        private void NoSpamShow(Window win) {
            if (win.Visibility == Visibility.Visible ) {
                return;
            }
            // Removing the handler before adding it keeps exactly one subscription per window,
            // however often this is called.
            win.IsVisibleChanged -= WinIsVisibleChanged;
            win.IsVisibleChanged += WinIsVisibleChanged;
            DateTime lastShow;
            if (_nospamwindow.TryGetValue(win.GetHashCode(), out lastShow)) {
                if (DateTime.Now.Subtract(lastShow).TotalMinutes < 1) {
                    return;
                }
            }
            win.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Fires on every visibility change but records only the moment the window stops being
        /// Visible. It writes under the same GetHashCode key that NoSpamShow looks up.
        /// </summary>
        private void WinIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            var win = (Window) sender; 
            if (win.Visibility !=  Visibility.Visible) {
                _nospamwindow[win.GetHashCode()]=DateTime.Now;
            }
        }

        /// <summary>
        /// Copies the score, top score, multiplier, level and XP into the bound fields on the
        /// thread that raises the event. Only a new high score touches the widget, and that goes
        /// through the UI thread.
        /// </summary>
        private void SetupScoringEvent() {
            _hiscore.ScoreChanged += (obj, arg) => {
                InfoContextData.Score = arg.Score;
                InfoContextData.TopScore = arg.TopScore;
                InfoContextData.Multi = arg.Multi;
                InfoContextData.LevelPlayer = (int) ((HighScore) obj).Level;
                InfoContextData.XpBar = (int) ((HighScore) obj).XpProgress;
                if (arg.NewHighScore) {
                    DispatchAndWait(() => {  _mWidget.ShowHighScore(arg.Placement); });
                }
            };
        }

        /// <summary>
        /// When the daily slack state changes, the desktop is shown. The reminder appears only when
        /// the task tracker worker is idle, meaning no session is running.
        /// </summary>
        private void SetupAntiSlackAlarm() {
            _antislacking.DailySlackChanged += (obj, arg) => {
                 StaticWin32HelperDesktop.ShowTheDesktop();
                if (!_bgtasktracker.IsBusy) {
                    ShowReminder("You are wasting your time!Great for the ppl who steal your place!");
                }
            };
            // StartMonitoring runs on _bgslackthread, so DailySlackChanged is handled off the UI
            // thread. ShowReminder marshals its own work.
            _bgslackthread.DoWork += (obj, arg) => { _antislacking.StartMonitoring(); };
            _bgslackthread.RunWorkerAsync();
        }

        /// <summary>
        /// Sound activity during a running session raises the fullscreen window, throttled by
        /// NoSpamShow. This is skipped in any other app state, when there is no current task, or
        /// when the task is marked AudioTask.
        /// </summary>
        private void SetupBadBehavior() {
            _userAwayAndSoundWatcher.SoundIsActiveChanged += (obj, arg) => {
                if (_mAppstate != MainRunning) {
                    return;
                }
                if (InfoContextData.CurrTask == null) {
                    return;
                }
                if (InfoContextData.CurrTask.AudioTask) {
                    return;
                }
                DispatchAndWait(() => { NoSpamShow(_fullscreenWindow); });
            };
            // Away and awake toggle window-time tracking. Going away also opens the default
            // reminder.
            _userAwayAndSoundWatcher.UserAwakeChanged += (obj, arg) => { _nativeHandlerForWindows.ResumeTracking(); };
            _userAwayAndSoundWatcher.UserAwayChanged += (obj, arg) => {
                _nativeHandlerForWindows.PauseTracking();
                ShowReminder();
            };
            // Makes this watcher reachable through AudioDetector's static property before its
            // polling loop starts below.
            AudioDetector.Watcher = _userAwayAndSoundWatcher;
            _bgawaythread.DoWork += (obj, arg) => { _userAwayAndSoundWatcher.PollingLoop(); };
            _bgawaythread.RunWorkerAsync();
        }

        /// <summary>
        /// Refills the reminder lists from the data model and the database on the UI thread. The
        /// whole score is handed to _hiscore before its level and XP are copied into the bound
        /// fields that the reminder view displays.
        /// </summary>
        private void ShowReminder(string message = "Please review your tasks") {
            DispatchAndWait(() => {
                StaticWin32HelperDesktop.ShowTheDesktop();
                _reminderView.thelist.ItemsSource = _mData.GetUrgentTask();
                _reminderView.listTopDaily.ItemsSource = _db.TodayTopSpewer();
                _reminderView.ScoreList.ItemsSource = _db.WeeklyScore();
                _hiscore.WholeScoreToProgress = _db.WholeScore();
                _reminderView.DataContext = InfoContextData;
                InfoContextData.LevelPlayer = (int) _hiscore.Level;
                InfoContextData.XpBar = (int) _hiscore.XpProgress;
                InfoContextData.WorkRatio = _workChronoRatio.WorkRatio;
                _reminderView.TryToShow(message);
            });
        }

        /// <summary>
        /// Holds the filter list's own lock while clearing and refilling it, so readers that take
        /// the same lock never see a half-rebuilt list. lockTaken makes Exit run only if Enter
        /// succeeded. The config is read once, so the list filled and the lock released belong to
        /// the config that was locked, even if it is replaced meanwhile.
        /// </summary>
        public void UpdateFilterList(ObservableCollection<SpewFilter> newlist) {
            bool lockTaken = false;
            var filterList = TheFilterList;
            try {
                Monitor.Enter(filterList.LockFilterList, ref lockTaken);
                filterList.FilterList.Clear();
                // Clear and Add keep the existing FilterList instance, so code that holds a
                // reference to it sees the new items.
                for (int i = 0; i < newlist.Count; i++) {
                    filterList.FilterList.Add(newlist[i]);
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(filterList.LockFilterList);
                }
            }
        }

        /// <summary>
        /// Loads the spew filters and starts the window-info poller. Each poll builds a tree of
        /// open windows, updates the live tree view, runs the spew monitor against the current
        /// filters and writes the tree to the database. Spew detections are logged and shown as
        /// popups.
        /// </summary>
        public void SetupAntiSpew() {
            TheFilterList = SpewManager.LoadSpewXml();
            SpewManager.SetupFilterListChanged += (obj, ev) => {
                bool lockTaken = false;
                try {
                    Monitor.Enter(_locker, ref lockTaken);
                    TheFilterList = SpewManager.Config;
                } finally {
                    if (lockTaken) {
                        Monitor.Exit(_locker);
                    }
                }
            };
            // Runs on the thread that raised the spew event. Logging happens at once, while the
            // popup is queued at Background priority and not awaited, so the monitor is not
            // blocked.
            SpewMonitor.WinInfoSpewChanged += (obj, ev) => {
                SendToTaskLogger(ev);
                StaticWin32HelperDesktop.ShowTheDesktop();
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => {
                    SpewNotifyWin spewpopup = null;
                    // The first detection names the offending process and window title. Later
                    // detections use the generic text.
                    if (ev.FirstNotify) {
                        spewpopup = new SpewNotifyWin(" YOU SPEWING TIME !!!!!!!  WITH [" + ev.ProcessName + ": " + ev.Title + "]");
                    } else {
                        spewpopup = new SpewNotifyWin("NONNNNNNN JE LE CROIS PAS ?!?!?! TU RECOMMENCE A SPEW !!!!!!! T VRAIMENT UNE BRELE !!!");
                    }
                    spewpopup.Show();
                }));
            };
            _nativeHandlerForWindows = new NativeHandlerForWindows(Dispatcher, _iconCache);
            // Created without data. Its items come only from the WinInfoChanged handler below.
            _treeviewspewing = new TreeViewSpewing(null);

            _nativeHandlerForWindows.WinInfoChanged += (obj, ev) => {
                var sender = obj as NativeHandlerForWindows;
                if (sender == null) {
                    return;
                }
                // Two trees are taken from the handler. byProcessTreeView feeds the monitor and
                // the database; the copy goes to the UI thread, so the view does not share the
                // tree the other two consumers use.
                var byProcessTreeView = sender.CreateTreeView();
                var shownTreeView = sender.CopyTreeView();
                if (_hiscore != null) {
                    _hiscore.CurrentFocus(sender.CurrentFocusedExecutable);
                }
                // The live tree view is refreshed at Background priority and not awaited.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => {
                    _treeviewspewing.UpdateItemSource(shownTreeView);
                }));
                // Runs on the raising thread with whatever TheFilterList holds at this moment, and
                // may raise WinInfoSpewChanged, handled above.
                TheSpewMonitor.Monitor(byProcessTreeView, TheFilterList);
                _logtoDb.AddSpewTreeToDb(byProcessTreeView);
            };
            _treeviewspewing.Show();
            _bgwindowinfopoller.WorkerSupportsCancellation = false;
            // FetchWindow runs on the poller thread and raises WinInfoChanged from there.
            _bgwindowinfopoller.DoWork += (o, args) => { _nativeHandlerForWindows.FetchWindow(); };
            _bgwindowinfopoller.RunWorkerAsync();
        }

        /// <summary>
        /// One of three SendToTaskLogger overloads, told apart by parameter type: spew detections,
        /// task log events, and the pomodoro count of a new session.
        /// </summary>
        private void SendToTaskLogger(WinInfoSpewArgs ev) {
            _tasklogging.SpewNotify(ev.ProcessName + " - " + ev.Title);
        }

        private void AddTrackingDoneHandler() {
            // Returns to standby when the tracker finishes, so the next play click starts a fresh
            // session.
            _mTracker.PomoTrackingDoneChanged += (obj, ev) => { _mAppstate = MainStandBy; };
        }

        private void AddClosedHandler() {
            // Pending time events are handed to _db before SaveChanges. Environment.Exit then ends
            // the whole process, including the background loops and the other windows opened in
            // the constructor.
            Closed += (obj, ev) => {
                // Always true after SetupTaskTracker, which enables cancellation.
                if (_bgtasktracker.WorkerSupportsCancellation) {
                    _bgtasktracker.CancelAsync();
                }
                if (_mTextStoryboard != null) {
                    _mTextStoryboard.Stop();
                }
                if (_mStoryboard != null) {
                    _mStoryboard.Stop();
                }
                _nativeHandlerForWindows.SavePendingTimeEvents(_db);
                _db.SaveChanges();
                Environment.Exit(0);
            };
        }

        private void SetupDataContext() {
            _mInfoballoon.DataContext = InfoContextData;
            _mPauseballoon.DataContext = InfoContextData;
            _mDialog.DataContext = InfoContextData;
            // Every surface binds to the same InfoContext, so one property change updates all of
            // them.
            DataContext = InfoContextData;
            LogsGrid.ItemsSource = DataTaskLog;
        }

        private void SetupPomoTimer() {
            _mTimer = new PomoTimer();
        }

        /// <summary>
        /// Applies the defaults and shares the same preference object with the tracker.
        /// PomoTimer.TimeIt later reads it for each state.
        /// </summary>
        private void SetupDefaultPreference() {
            var pref = new UserPreference();
            UserPreference.SetupDefault(pref);
            _mPreference = pref;
            _mTracker.Preference = _mPreference;
        }

        private void SetupTaskTracker() {
            // The tracker receives this window as its IGuiAskNextTask. StartTracking runs on the
            // worker and gets the selected tasks through the DoWork arguments passed to
            // RunWorkerAsync.
            _mTracker = new TaskTracker(this);
            _bgtasktracker.DoWork += (o, args) => { _mTracker.StartTracking(o, args); };
            _bgtasktracker.WorkerSupportsCancellation = true;
        }

        private void SetupMainView() {
            _mData = new DataActivityModel();
            _mViewcontrol = new TodoView(TodoTextBox, ActivityTree, _mData);
        }


        /// <summary>
        /// Both balloons are shown once here and later pop up through Notify, taking 500 ms to open
        /// and staying open 5000 ms.
        /// </summary>
        private void SetupBallonNotify() {
            _mInfoballoon = new MessageInfo();
            _mInfoballoon.Show();
            _mInfoballoon.OpeningMilliseconds = 500;
            _mInfoballoon.StayOpenMilliseconds = 5000;
            _mPauseballoon = new MessagePause();
            _mPauseballoon.Show();
            _mPauseballoon.OpeningMilliseconds = 500;
            _mPauseballoon.StayOpenMilliseconds = 5000;
        }

        /// <summary>
        /// Sends the event to the task logger on the calling thread, then appends it to the grid on
        /// the UI thread. Selecting Count - 1 highlights the newest row; after a third entry that
        /// is index 2.
        /// </summary>
        public void AddTaskLog(int type, PomoTask task) {
            SendToTaskLogger(type, task);
            DispatchAndWait(() => {
                DataTaskLog.Add(LogsEntry.CreateEntry(type, task));
                LogsGrid.SelectedIndex = DataTaskLog.Count - 1;
            });
        }

        private void SendToTaskLogger(int type, PomoTask task) {
            // Only EvtPlay, which is logged when a work period starts, goes to the pomodoro log.
            if (type == LogsEntry.EvtPlay) {
                _tasklogging.PomoLogging(task);
            }
        }

        private void AddHandlerTimerEvent() {
            // Copies each timer tick's remaining minutes, seconds and completion percentage into
            // the bound fields.
            _mTimer.InfoCtxMinuteChanged += (o, minute) => {
                InfoContextData.MinuteCounter = minute.MinuteLeft;
                InfoContextData.SecondCounter = minute.SecondsLeft;
                InfoContextData.SessionCompletion = minute.ProgressionPct;
            };
        }

        public void AddHandlerTaskEvent() {
            // Tracker totals and the current task are copied before the switch, so the handlers
            // below and the bindings see the new state.
            _mTracker.PomoStateChanged += (o, x) => {
                InfoContextData.TotalDone = _mTracker.TotalDone;
                InfoContextData.TotalPomo = _mTracker.TotalPomo;
                InfoContextData.CurrTask = _mTracker.CurrPomoTask;
                InfoContextData.CurrState = x.PomoState;

                // A cancel only adds a log entry; any other state just updates the bound fields.
                switch (x.PomoState) {
                    case TaskTracker.PomoInProgress:
                        ProcessInProgress(x);
                        break;
                    case TaskTracker.PomoSmallBreak:
                        ProcessSmallBreak(x);
                        break;
                    case TaskTracker.PomoLongBreak:
                        ProcessLongBreak(x);
                        break;
                    case TaskTracker.PomoCanceled:
                        AddTaskLog(LogsEntry.EvtCancel, _mTracker.CurrPomoTask);
                        break;
                }
            };
            // The changed task is written into the data model on the UI thread. Only when
            // UpdateTask returns true is the data saved, the bound task replaced and the tree
            // refreshed.
            _mTracker.PomoTaskChanged += (o, task) => DispatchAndWait(() => {
                var cursel = task.NewTask;
                if (_mData.UpdateTask(cursel)) {
                    _mData.SaveData();
                    UpdateCtxTaskChanged(task);
                    _mViewcontrol.UpdateViewFromData();
                }
            });
        }

        /// <summary>
        /// Like a short break, this credits the finished work period to the score, logs EvtPause and
        /// pauses the work ratio.
        /// </summary>
        private void ProcessLongBreak(PomoStateChangedArgs x) {
            _mTimer.TimeIt(_mPreference, x.PomoState);
            _mTimer.Start();
            _antislacking.PomoDone();
            StartPauseAnim();
            if (_hiscore != null) {
                _hiscore.PomoTaskCompleted(_mTracker.CurrPomoTask);
            }
            AddTaskLog(LogsEntry.EvtPause, _mTracker.CurrPomoTask);
            _workChronoRatio.Pause();
            ShowPauseBallon();
        }

        /// <summary>
        /// Same steps as the long break. The timer is configured from the preference and the new
        /// state, then started.
        /// </summary>
        private void ProcessSmallBreak(PomoStateChangedArgs x) {
            _mTimer.TimeIt(_mPreference, x.PomoState);
            _mTimer.Start();
            StartPauseAnim();
            _antislacking.PomoDone();
            if (_hiscore != null) {
                _hiscore.PomoTaskCompleted(_mTracker.CurrPomoTask);
            }
            AddTaskLog(LogsEntry.EvtPause, _mTracker.CurrPomoTask);
            _workChronoRatio.Pause();
            ShowPauseBallon();
        }

        /// <summary>
        /// Starts a work period: timer, work animation, score tracking, an EvtPlay entry (which
        /// also reaches the pomodoro log) and the work ratio resumed.
        /// </summary>
        private void ProcessInProgress(PomoStateChangedArgs x) {
            _mTimer.TimeIt(_mPreference, x.PomoState);
            _mTimer.Start();
            StartWorkAnim();
            if (_hiscore != null) {
                _hiscore.PomoTaskStart();
            }
            AddTaskLog(LogsEntry.EvtPlay, _mTracker.CurrPomoTask);
            _workChronoRatio.Resume();
            ShowInProgressBallon();
        }

        /// <summary>
        /// Blocks the calling thread until the action has run on the UI thread at Normal priority.
        /// </summary>
        private void DispatchAndWait(Action fun) {
            var operation = Dispatcher.BeginInvoke(DispatcherPriority.Normal, fun);
            operation.Wait();
        }

        /// <summary>
        /// Queued and not awaited. The LEDs switch before the work storyboard starts.
        /// </summary>
        private void StartWorkAnim() {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                LedPause.Visibility = Visibility.Collapsed;
                LedWork.Visibility = Visibility.Visible;
                StartAnimation("StoryboardWork");
            }));
        }

        private void StartPauseAnim() {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                LedWork.Visibility = Visibility.Collapsed;
                LedPause.Visibility = Visibility.Visible;
                StartAnimation("StoryboardPause");
            }));
        }

        /// <summary>
        /// Stops the running storyboard before switching to the one stored under msg. A key not
        /// found in Resources gives null, and then no animation runs.
        /// </summary>
        private void StartAnimation(string msg) {
            if (_mStoryboard != null) {
                _mStoryboard.Stop();
            }
            _mStoryboard = (Storyboard) Resources[msg];
            if (_mStoryboard != null) {
                _mStoryboard.Begin();
            }
        }

        /// <summary>
        /// Same pattern as StartAnimation, for _mTextStoryboard, run on the UI thread.
        /// </summary>
        private void StartTextAnimation(string msg) {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                if (_mTextStoryboard != null) {
                    _mTextStoryboard.Stop();
                }
                _mTextStoryboard = (Storyboard) Resources[msg];
                if (_mTextStoryboard != null) {
                    _mTextStoryboard.Begin();
                }
            }));
        }

        private void UpdateCtxTaskChanged(PomoTaskChangedArgs task) {
            InfoContextData.CurrTask = task.NewTask;
        }

        private void Button_Click_STOP(object sender, RoutedEventArgs e) {
            StopAll();
        }

        private void ShowInProgressBallon() {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { _mInfoballoon.Notify(); }));
        }

        private void ShowPauseBallon() {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { _mPauseballoon.Notify(); }));
        }

        /// <summary>
        /// Pauses the work ratio and score tracking, then opens the dialog modally unless it is
        /// already visible. ShowDialog keeps the dispatched action open until the dialog closes, so
        /// Wait returns only after the user answers, and GetNextTask is read then.
        /// </summary>
        public bool AskNextTask(ref PomoTask task) {
            var operation = Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => {
                PauseChronoAndTracking();
                if (_mDialog.Visibility != Visibility.Visible) {
                    _mDialog.ShowDialog();
                    _mDialog.Focus();
                }
            }));
            operation.Wait();
            return _mDialog.GetNextTask;
        }

        /// <summary>
        /// Example: from standby a click starts tracking and shows the pause style; a second click
        /// interrupts and shows the play style; a third resumes and shows the pause style again.
        /// </summary>
        private void ButtonTracking(object sender, RoutedEventArgs e) {
            if (_mAppstate == MainStandBy) {
                AppStartTracking();
                CustomForInterupt(sender);
            } else if (_mAppstate == MainRunning) {
                AppInteruptTracking();
                CustomForContinue(sender);
            } else if (_mAppstate == MainInterupted) {
                AppContinueTracking();
                CustomForInterupt(sender);
            }
        }

        /// <summary>
        /// Resumes the tracker and restarts the countdown. The state returns to MainRunning.
        /// </summary>
        private void AppContinueTracking() {
            _mTracker.ResumePomodoro();
            _mTimer.Start();
            _mAppstate = MainRunning;
        }

        private void CustomForInterupt(object sender) {
            ((Button) sender).Style = (Style) FindResource("ButtonPauseZune");
        }

        private void CustomForContinue(object sender) {
            ((Button) sender).Style = (Style) FindResource("ButtonPlayZune");
        }

        /// <summary>
        /// Interrupts the tracker, stops the countdown, pauses the work ratio and pauses score
        /// tracking.
        /// </summary>
        private void AppInteruptTracking() {
            _mTracker.InteruptPomodoro();
            PauseBackgroundService();
            _mAppstate = MainInterupted;
        }

        private void PauseBackgroundService() {
            _mTimer.Stop();
            PauseChronoAndTracking();
        }

        private void PauseChronoAndTracking() {
            _workChronoRatio.Pause();
            if (_hiscore != null) {
                _hiscore.UserInteruptTracking();
            }
        }

        private void StopAll() {
            // CancelAsync only sets a request. The tracker stops when it checks
            // CancellationPending; a paused tracker is woken to check it.
            _bgtasktracker.CancelAsync();
            _mTracker.ResumePomodoro();
            // Resets the play button and zeroes the displayed countdown before the timer and
            // chrono are paused.
            CustomForContinue(buttPlay);
            InfoContextData.MinuteCounter = 0;
            InfoContextData.SecondCounter = 0;
            PauseBackgroundService();
            _mAppstate = MainStandBy;
        }

        /// <summary>
        /// Copies the view into the data model and logs each selected task as EvtAdd. The total
        /// PomoLen is sent to the task logger; for example, tasks of 2 and 3 pomodoros log a
        /// session of 5.
        /// </summary>
        private void AppStartTracking() {
            _mViewcontrol.UpdateDataFromView();
            var selected = _mData.GetSelectedTasks();
            int newSessionPomoNumber = 0;

            foreach (var pomoTask in selected) {
                AddTaskLog(LogsEntry.EvtAdd, pomoTask);
                newSessionPomoNumber += pomoTask.PomoLen;
            }
            // RunWorkerAsync throws while the worker is still busy, so the old run is cancelled
            // and waited for in 50 ms steps. The worker clears IsBusy in a completion posted to
            // this thread, so the dispatcher's queue is run at each step.
            if (_bgtasktracker.IsBusy) {
                _bgtasktracker.CancelAsync();
                while (_bgtasktracker.IsBusy) {
                    Thread.Sleep(50);
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                }
            }
            // A dialog left open by an earlier run is hidden and its GetNextTask answer is reset
            // to false before the new run starts.
            if (_mDialog.Visibility == Visibility.Visible) {
                _mDialog.Visibility = Visibility.Hidden;
                _mDialog.GetNextTask = false;
            }
            // The selected tasks reach TaskTracker.StartTracking as the DoWork argument.
            _bgtasktracker.RunWorkerAsync(selected);
            _mAppstate = MainRunning;
            SendToTaskLogger(newSessionPomoNumber);
        }

        private void SendToTaskLogger(int sessionPomoNumber) {
            _tasklogging.SessionStart(sessionPomoNumber);
        }

        private void ButtMiniClick(object sender, RoutedEventArgs e) {
            WindowState = WindowState.Minimized;
        }

        private void ButtCloseClick(object sender, RoutedEventArgs e) {
            Close();
        }
        #region disposing

        /// <summary>
        /// Disposes the four workers and the minute timer once. _disposed makes any further call a
        /// no-op.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {
                    _bgawaythread.Dispose();
                    _bgslackthread.Dispose();
                    _bgtasktracker.Dispose();
                    _bgwindowinfopoller.Dispose();
                    _timerMinute.Dispose();

                }
                _disposed = true;
            }
        }
        #endregion
    }
}
