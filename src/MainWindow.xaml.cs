using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MiniPomo.Service;
using System.Timers;
using System.ComponentModel;
using MiniPomo.ToDoComponent;
using MiniPomo.TaskTracker;
using MiniPomo.Spewing;
using MiniPomo.AntiSpew;
using MiniPomo.BallonNotify;
using System.Threading;
using MiniPomo.TaskLogging;
using MiniPomo.Score;
using MiniPomo.Reminder;
using MiniPomo.WindowAway;

namespace MiniPomo
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
    public partial class MainWindow : Window,
        IGuiAskNextTask,IDisposable
	{

		#region MyFocusedTime
		public bool MyFocus = true;
		#endregion

        #region State :
        public const int MainStandBy = 1;
        public const int MainAllDone = 2;
        public const int MainRunning = 3;
        public const int MainInterupted = 4;
        #endregion

        #region Private Field
        readonly object _locker = new object();
        bool _disposed = false;

        /// <summary>
        /// User Info and preference : 
        /// TaskLimitToday,TimeInterupt,TimeShortBreak,TimeLongBreak,TimePomo,ShortBreakAfter
        /// </summary>
        UserPreference _mPreference;
        /// <summary>
        /// View of activity tree and TODO text box
        /// </summary>
        TodoView _mViewcontrol;
        /// <summary>
        /// Data of activity tree and TODO text box
        /// </summary>
        DataActivityModel _mData;
        MessageInfo _mInfoballoon;
        MessagePause _mPauseballoon;
        TaskTracker.TaskTracker _mTracker;
        readonly System.ComponentModel.BackgroundWorker _bgtasktracker
            = new System.ComponentModel.BackgroundWorker();
        readonly System.ComponentModel.BackgroundWorker _bgwindowinfopoller
            = new BackgroundWorker();
        readonly System.ComponentModel.BackgroundWorker _bgawaythread =
            new BackgroundWorker();
        private readonly BackgroundWorker _bgslackthread = new BackgroundWorker();
        private readonly UserAwayAndSoundWatcher _userAwayAndSoundWatcher;
        private readonly AntiDaySlack _antislacking;
        readonly AskNextTaskWin _mDialog = new AskNextTaskWin();
        PomoTimer _mTimer;
        Storyboard _mStoryboard;
        Storyboard _mTextStoryboard;
        public InfoContext InfoContextData = new InfoContext();
        public ObservableCollection<LogsEntry> DataTaskLog = new ObservableCollection<LogsEntry>();
        readonly DbLogging _db = new DbLogging();

        #endregion

        #region AntispewConfig
        public static SpewConfig TheFilterList;
        public static SpewMonitor TheSpewMonitor = new SpewMonitor();
        #endregion

        #region Window and widget UI  field
        private readonly Widget _mWidget;
        int _mAppstate = MainStandBy;
        private TreeViewSpewing _treeviewspewing;
        private NativeHandlerForWindows _nativeHandlerForWindows;
        private readonly LogsToDatabase _logtoDb;
        private readonly TripleMessage _tripleMessage;
        private readonly TaskLogging.TaskLogging _tasklogging;
        private readonly TaskTrackingView _tasktrackingview;
        private readonly HighScore _hiscore;
        private readonly WorkChronoRatio _workChronoRatio = new WorkChronoRatio();
        private readonly ReminderView _reminderView = new ReminderView();
        private readonly FullscreenWindow _fullscreenWindow;
        private readonly IconCache _iconCache;
        private readonly TimetrackerView _timetrackerView = new TimetrackerView();
        readonly System.Timers.Timer _timerMinute = new System.Timers.Timer();
        readonly Dictionary<int, DateTime> _nospamwindow = new Dictionary<int, DateTime>();

        #endregion

        #region Constructor

        public MainWindow()
        {
            
            this.InitializeComponent();
            StaticWin32HelperDesktop.ShowTheDesktop();

            IconManager.MainWindow = this;
            ColorPriority.InitColor();
            _tripleMessage = new TripleMessage("stop", "the", "music");
            _fullscreenWindow = new FullscreenWindow(_tripleMessage);
            _iconCache = new IconCache();
            

            // Order matters: the balloons must exist before SetupDataContext, and the tracker
            // before the preference, handler and tracking-done setups that use _mTracker.
            SetupBallonNotify();
            SetupMainView();
            SetupTaskTracker();
            SetupDefaultPreference();
            SetupPomoTimer();
            AddHandlerTaskEvent();
            AddHandlerTimerEvent();
            SetupDataContext();
            this.GotFocus += ((obj, ev) =>
                                {
                                    MyFocus = true;
                                });
            this.LostFocus += ((obj, ev) =>
                                {
                                    MyFocus = false;
                                });
            // Lets the window be moved by dragging anywhere on it with the left button.
            this.MouseLeftButtonDown += ((obj, ev) =>
                                {
                                    DragMove();
                                });
            AddClosedHandler();
            AddTrackingDoneHandler();
            // The window poller that SetupAntiSpew starts writes through these two at once.
            _logtoDb = new LogsToDatabase();
            _tasklogging = new TaskLogging.TaskLogging(_db);
            SetupAntiSpew();
            _mWidget = new Widget { DataContext = InfoContextData };
            _mWidget.Show();
            var logView =new LogViewSpew();
            logView.Show();
            _tasktrackingview = new TaskTrackingView(_db);
            _tasktrackingview.Show();
            _userAwayAndSoundWatcher = new UserAwayAndSoundWatcher();
            SetupBadBehavior();
            _bgslackthread = new BackgroundWorker();
            _antislacking = new AntiDaySlack();
            SetupAntiSlackAlarm();
            _hiscore = new HighScore(_db);
            SetupScoringEvent();
            _timetrackerView.Show();
            _timerMinute.Interval = ProgParameters.MiniTopSpewPoll;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the view update is
            // marshalled to the UI thread.
            _timerMinute.Elapsed += (obj, argv) =>
                                        {
                                            DispatchAndWait(()=>
                                                _timetrackerView.UpdateData(_db.TodayTopSpewer()));
                                        };
            _timerMinute.Start();
        }

        /// <summary>
        /// Shows a window unless it is already visible or was hidden less than a minute ago. A
        /// window that has never been hidden is always shown. Windows are keyed by their hash code.
        /// </summary>
        private void NoSpamShow(Window win)
        {
            if (win.Visibility == Visibility.Visible)
                return;
            // Removing the handler before adding it keeps exactly one subscription, however often
            // this is called.
            win.IsVisibleChanged -= WinIsVisibleChanged;
            win.IsVisibleChanged += WinIsVisibleChanged;
            DateTime lastShown;
            if(_nospamwindow.TryGetValue(win.GetHashCode(),out lastShown))
            {
                if (DateTime.Now.Subtract(lastShown).TotalMinutes < 1)
                {
                    return;
                }
            }
            win.Visibility = Visibility.Visible;
        }

        private void WinIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var win = (Window) sender;
            if (win.Visibility != Visibility.Visible)
            {
                // Only the time of hiding is recorded; this starts the one-minute quiet period
                // checked in NoSpamShow.
                _nospamwindow[win.GetHashCode()] = DateTime.Now;
            }
        }

        private void SetupScoringEvent()
        {
            _hiscore.ScoreChanged += (obj, arg) =>
                                         {
                                             InfoContextData.Score = arg.Score;
                                             InfoContextData.TopScore = arg.TopScore;
                                             InfoContextData.Multi = arg.Multi;
                                             // The int casts drop any fraction of level and XP
                                             // progress.
                                             InfoContextData.LevelPlayer = (int)((HighScore)obj).Level;
                                             InfoContextData.XpBar = (int) ((HighScore) obj).XpProgress;
                                             // The high-score popup only appears when the event
                                             // reports a new record.
                                             if (arg.NewHighScore)
                                             {
                                                 DispatchAndWait(() => _mWidget.ShowHighScore(arg.Placement));
                                             }
                                         };
        }

        private void SetupAntiSlackAlarm()
        {
            
            _antislacking.DailySlackChanged += (obj, arg) =>
                                                   {
                                                       StaticWin32HelperDesktop.ShowTheDesktop();
                                                       // The reminder is suppressed while the task tracker
                                                       // worker is running a session.
                                                       if(!_bgtasktracker.IsBusy)
                                                       ShowReminder("You are wasting your time!Great for the ppl who steal your place!");
                                                   };
            _bgslackthread.DoWork += (obj, arg) =>
                                         {
                                             _antislacking.StartMonitoring();
                                         };
            _bgslackthread.RunWorkerAsync();
        }

        private void SetupBadBehavior()
        {
            _userAwayAndSoundWatcher.SoundIsActiveChanged +=
                (obj, arg) =>
                    {
                        // The full-screen warning only appears while a session is running and the
                        // current task is not flagged as an audio task, and it is throttled by
                        // NoSpamShow.
                        if (_mAppstate != MainRunning)
                            return;
                        if (InfoContextData.CurrTask == null)
                            return;
                        if(InfoContextData.CurrTask.AudioTask)
                            return;
                        DispatchAndWait(()=> NoSpamShow(_fullscreenWindow));
                    };
            // Window tracking pauses while the user is away and resumes when they return. On
            // leaving, the review reminder is shown.
            _userAwayAndSoundWatcher.UserAwakeChanged +=
                (obj, arg) => _nativeHandlerForWindows.ResumeTracking();
            _userAwayAndSoundWatcher.UserAwayChanged += (obj, arg) =>
                                                            {
                                                                _nativeHandlerForWindows.PauseTracking();
                                                                ShowReminder();
                                                            };
            _bgawaythread.DoWork += (obj, arg) => _userAwayAndSoundWatcher.StartPoll();
            _bgawaythread.RunWorkerAsync();
        }



        private void ShowReminder(String message="Please review your tasks")
        {
            DispatchAndWait(() =>
                        {
                            StaticWin32HelperDesktop.ShowTheDesktop();
                            // The lists and score are reloaded from the database each time the
                            // reminder opens.
                            _reminderView.thelist.ItemsSource = _mData.GetUrgentTask();
                            _reminderView.listTopDaily.ItemsSource = _db.TodayTopSpewer();
                            _reminderView.ScoreList.ItemsSource = _db.WeeklyScore();
                            // WholeScoreToProgress is assigned before Level and XpProgress are
                            // read for display.
                            _hiscore.WholeScoreToProgress = _db.WholeScore();
                            _reminderView.DataContext = InfoContextData;
                            InfoContextData.LevelPlayer = (int) _hiscore.Level;
                            InfoContextData.XpBar = (int) _hiscore.XpProgress;
                            InfoContextData.WorkRatio = _workChronoRatio.WorkRatio;
                            _reminderView.TryToShow(message);
                        });
        }
        #endregion

        #region UI settings event

        public void UpdateFilterList(ObservableCollection<SpewFilter> newlist)
        {
            // The existing list is cleared and refilled in place, so holders of FilterList keep
            // the same instance. An empty list removes all filters.
            TheFilterList.FilterList.Clear();
            for (int i = 0; i < newlist.Count; i++)
            {
                TheFilterList.FilterList.Add(newlist[i]);
            }
        }

        #endregion

        #region SpewList & filter ui
       
        public void SetupAntiSpew()
        {

            TheFilterList = SpewManager.LoadSpewXml();

            SpewManager.SetupFilterListChanged += (obj, ev) =>
            {
                // The filter config is swapped as a whole under the lock when the settings change.
                lock (_locker)
                {
                    TheFilterList = SpewManager.Config;
                }

            };
            SpewMonitor.WinInfoSpewChanged += (obj, ev) =>
            {
                SendToTaskLogger(ev);
                StaticWin32HelperDesktop.ShowTheDesktop();
                this.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                                             (Action)(() =>
                                             {
                                                 // The first detection names the process and window
                                                 // title; repeats get a generic message.
                                                 SpewNotifyWin spewNotify;
                                                 if (ev.FirstNotify)
                                                 {
                                                     spewNotify = new SpewNotifyWin(" YOU SPEWING TIME !!!!!!!  WITH [" + ev.ProcessName + ": "
                                                                                     + ev.Title + "]");
                                                 }
                                                 else
                                                 {
                                                     spewNotify = new SpewNotifyWin("NONNNNNNN JE LE CROIS PAS ?!?!?! TU RECOMMENCE A SPEW !!!!!!! T VRAIMENT UNE BRELE !!!");
                                                 }
                                                 spewNotify.Show();
                                                 spewNotify = null;
                                             }));
            };

            _nativeHandlerForWindows = new NativeHandlerForWindows(this.Dispatcher);
            _treeviewspewing = new TreeViewSpewing(null);

            _nativeHandlerForWindows.WinInfoChanged += (obj, ev) =>
            {
                var handler = obj as NativeHandlerForWindows;
                if (handler == null)
                    return;



                // The tree is built once and shared by the view refresh, the spew monitor and the
                // database log. The view update is posted at Background priority and is not
                // awaited.
                ObservableCollection<TreeWinInfo> winlist = handler.CreateTreeView();
                // _hiscore is created later in the constructor than this poller is started, so
                // early window events can arrive while it is still null. The same applies to the
                // other _hiscore null checks.
                if(_hiscore!=null)
                    _hiscore.CurrentFocus(handler.CurrentFocusedExecutable);
                this.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                {
                    _treeviewspewing.UpdateItemSource(winlist);
                }));
                TheSpewMonitor.Monitor(winlist, TheFilterList);
                _logtoDb.AddSpewTreeToDb(winlist);
            };
            _treeviewspewing.Show();
            _bgwindowinfopoller.WorkerSupportsCancellation = false;
            _bgwindowinfopoller.DoWork +=
                (o, args) => _nativeHandlerForWindows.FetchWindow();
            _bgwindowinfopoller.RunWorkerAsync();
        }

        private void SendToTaskLogger(WinInfoSpewArgs ev)
        {
            _tasklogging.SpewNotify(ev.ProcessName+" - "+ev.Title);
        }
        #endregion

        #region Pomo ui Events Setup
        private void AddTrackingDoneHandler()
        {
            // When the tracker finishes all its tasks, the app returns to standby, so the next
            // press of the play button starts a new run.
            _mTracker.PomoTrackingDoneChanged +=
                (obj, ev) =>
                    {
                        _mAppstate = MainStandBy;
                    };
        }

        private void AddClosedHandler()
        {
            this.Closed += (obj, ev) =>
                               {
                                   // Cancellation is only requested when the worker supports it.
                                   if (_bgtasktracker.WorkerSupportsCancellation)
                                   {
                                       _bgtasktracker.CancelAsync();
                                   }
                                   if (_mTextStoryboard != null)
                                       _mTextStoryboard.Stop();
                                   if (_mStoryboard != null)
                                       _mStoryboard.Stop();
                                   // Pending database changes are saved before Environment.Exit.
                                   // Exit ends the process at once, including the polling workers
                                   // and the other open windows that would otherwise keep the
                                   // application running.
                                   _db.SaveChanges();
                                   Environment.Exit(0);
                               };
        }
        private void SetupDataContext()
        {
            _mInfoballoon.DataContext = InfoContextData;
            _mPauseballoon.DataContext = InfoContextData;
            _mDialog.DataContext = InfoContextData;
            this.DataContext = InfoContextData;
            LogsGrid.ItemsSource = DataTaskLog;
        }
        private void SetupPomoTimer()
        {
            _mTimer = new PomoTimer();
        }
        private void SetupDefaultPreference()
        {
            var pref = new UserPreference();
            UserPreference.SetupDefault(pref);
            _mPreference = pref;
            _mTracker.Preference = _mPreference;
        }
        private void SetupTaskTracker()
        {
            _mTracker = new TaskTracker.TaskTracker(this);
            _bgtasktracker.DoWork +=
                (o, args) => _mTracker.StartTracking(o, args);
            _bgtasktracker.WorkerSupportsCancellation = true;
        }
        private void SetupMainView()
        {
            _mData = new DataActivityModel();
            _mViewcontrol = new TodoView(TodoTextBox, ActivityTree, _mData);
        }

        private void SetupBallonNotify()
        {
            // Each balloon opens over 500 ms and stays for 5000 ms per Notify.
            _mInfoballoon = new MessageInfo();
            _mInfoballoon.Show();
            _mInfoballoon.OpeningMilliseconds = 500;
            _mInfoballoon.StayOpenMilliseconds = 5000;
            _mPauseballoon = new MessagePause();
            _mPauseballoon.Show();
            _mPauseballoon.OpeningMilliseconds = 500;
            _mPauseballoon.StayOpenMilliseconds = 5000;
        }
        public void AddTaskLog(int type, PomoTask task)
        {
            SendToTaskLogger(type, task);
            DispatchAndWait(() =>
                                {
                                    DataTaskLog.Add(LogsEntry.CreateEntry(type, task));
                                    // Selecting the last row highlights the newly added entry.
                                    LogsGrid.SelectedIndex = DataTaskLog.Count - 1;
                                });
        }

        private void SendToTaskLogger(int type, PomoTask task)
        {
            // Only type 5 entries, the pomodoro start, reach the task logger. All other types
            // appear in the grid only.
            if(type==5)
            _tasklogging.PomoLogging(task);
        }

        private void AddHandlerTimerEvent()
        {
            _mTimer.InfoCtxMinuteChanged += (o, minute) =>
                                                {
                                                    InfoContextData.MinuteCounter = minute.MinuteLeft;
                                                    InfoContextData.SecondCounter = minute.SecondsLeft;
                                                    InfoContextData.SessionCompletion = minute.ProgressionPct;
                                                };
        }
        #endregion

        #region Pomo :  userAction  notification
        public void AddHandlerTaskEvent()
        {
            _mTracker.PomoStateChanged += (o, x) =>
                                              {
                                                  InfoContextData.TotalDone = _mTracker.TotalDone;
                                                  InfoContextData.TotalPomo = _mTracker.TotalPomo;
                                                  InfoContextData.CurrTask = _mTracker.CurrPomoTask;
                                                  InfoContextData.CurrState = x.PomoState;
                                                  switch (x.PomoState)
                                                  {
                                                      default:
                                                          break;
                                                      case TaskTracker.PomoInProgress:
                                                          ProcessInProgress(x);
                                                          break;

                                                      case TaskTracker.PomoSmallBreak:
                                                          ProcessSmallBreak(x);
                                                          break;

                                                      case TaskTracker.PomoLongBreak:
                                                          ProcessLongBreak(x);
                                                          break;

                                                      case TaskTracker.PomoInPause:
                                                          break;

                                                      case TaskTracker.PomoCanceled:
                                                          AddTaskLog(LogsEntry.EvtCancel, _mTracker.CurrPomoTask);
                                                          break;
                                                  }
                                              };
            _mTracker.PomoTaskChanged +=
                (o, task) =>
                    {
                        PomoTask changedTask = task.NewTask;
                        // Saving, the context update and the view refresh happen only when the
                        // data model accepts the changed task.
                        if (_mData.UpdateTask(changedTask))
                        {
                            _mData.SaveData();
                            UpdateCtxTaskChanged(task);
                            DispatchAndWait(() => _mViewcontrol.UpdateViewFromData());
                        }
                    };
        }

        /// <summary>
        /// The work pomodoro is credited to the score and logged when its break begins. The timer
        /// length is chosen by TimeIt from the preference and the state.
        /// </summary>
        private void ProcessLongBreak(PomoStateChangedArgs x)
        {
            _mTimer.TimeIt(_mPreference, x.PomoState);
            _mTimer.Start();
            _antislacking.PomoDone();
            StartPauseAnim();
            if(_hiscore!=null)
            _hiscore.PomoTaskCompleted(_mTracker.CurrPomoTask);
            AddTaskLog(LogsEntry.EvtPause, _mTracker.CurrPomoTask);
            _workChronoRatio.Pause();
            ShowPauseBallon();
        }

        private void ProcessSmallBreak(PomoStateChangedArgs x)
        {
            _mTimer.TimeIt(_mPreference,x.PomoState);
            _mTimer.Start();
            
            StartPauseAnim();
            _antislacking.PomoDone();

            if(_hiscore!=null)
                _hiscore.PomoTaskCompleted(_mTracker.CurrPomoTask);
            AddTaskLog(LogsEntry.EvtPause, _mTracker.CurrPomoTask);
            _workChronoRatio.Pause();
            ShowPauseBallon();
        }



        private void ProcessInProgress(PomoStateChangedArgs x)
        {
            // The start is logged as type 5, which is also the only type forwarded to the task
            // logger.
            _mTimer.TimeIt(_mPreference, x.PomoState);
            _mTimer.Start();
            StartWorkAnim();
            if(_hiscore!=null)
            _hiscore.PomoTaskStart();
            
            AddTaskLog(LogsEntry.EvtPlay, _mTracker.CurrPomoTask);
            

            _workChronoRatio.Resume();
            ShowInProgressBallon();
        }

        /// <summary>
        /// Posts the action to the UI dispatcher and blocks the calling thread until it has run.
        /// Timer, tracker and watcher events arrive on worker threads and must not touch WPF
        /// objects directly, and the caller continues only once the UI has been updated.
        /// </summary>
        private void DispatchAndWait(Action fun)
        {
            var operation = this.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal, fun);
            operation.Wait();
        }

        private void StartWorkAnim()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, ((Action)(() =>
            {
                LedPause.Visibility = Visibility.Collapsed;
                LedWork.Visibility = Visibility.Visible;
                StartAnimation("StoryboardWork");
            })));
        }

        private void StartPauseAnim()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, ((Action)(() =>
            {
                LedWork.Visibility = Visibility.Collapsed;
                LedPause.Visibility = Visibility.Visible;
                StartAnimation("StoryboardPause");
            })));
        }

        private void StartAnimation(string msg)
        {
            // The previous storyboard is stopped first, so the work and pause animations never run
            // together. A missing resource yields null and starts nothing.
            if (_mStoryboard != null) _mStoryboard.Stop();
            _mStoryboard = (Storyboard)this.Resources[msg];
            if (_mStoryboard != null)
                _mStoryboard.Begin();
        }

        private void StartTextAnimation( string msg)
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
            ((Action)(() =>
            {
                if (_mTextStoryboard != null) _mTextStoryboard.Stop();
                _mTextStoryboard = (Storyboard)this.Resources[msg];
                if (_mTextStoryboard != null)
                    _mTextStoryboard.Begin();
            })));

        }

        private void UpdateCtxTaskChanged(PomoTaskChangedArgs task)
        {
            InfoContextData.CurrTask = task.NewTask; //alreadysaved data is a pomotask
        }
        #endregion

        #region User interactions on tracker
        private void Button_Click_STOP(object sender, RoutedEventArgs e)
        {
            StopAll();
        }

        private void ShowInProgressBallon()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                _mInfoballoon.Notify();
            }));
        }

        private void ShowPauseBallon()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                _mPauseballoon.Notify();
            }));
        }
        #endregion

        #region Implementation Interface

        /// <summary>
        /// Runs on the tracker's worker thread and blocks it until the modal dialog closes, so the
        /// tracker cannot move on before the user answers. If the dialog is already open, it is not
        /// reopened and the current GetNextTask value is returned as it stands.
        /// </summary>
        public bool AskNextTask(ref PomoTask task)
        {
            var operation = this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                // Work ratio and scoring are paused while the user chooses, so time spent on the
                // dialog does not count as work.
                PauseChronoAndTracking();
                if (_mDialog.Visibility != Visibility.Visible)
                {
                    _mDialog.ShowDialog();
                    _mDialog.Focus();
                }
            }));
            operation.Wait();
            return _mDialog.GetNextTask;
        }
        #endregion

        #region User buttons: START / INTERUPT / CONTINUE / STOP

        /// <summary>
        /// Button state machine: standby starts a run and shows the pause style, running interrupts
        /// and shows the play style, interrupted continues and shows the pause style. Any other
        /// state is ignored.
        /// </summary>
        private void ButtonTracking(object sender, RoutedEventArgs e)
        {
            if (_mAppstate == MainStandBy)
            {
                AppStartTracking();
                CustomForInterupt(sender);
                return;
            }
            if (_mAppstate == MainRunning)
            {
                AppInteruptTracking();
                CustomForContinue(sender);
                return;
            }
            if (_mAppstate == MainInterupted)
            {
                AppContinueTracking();
                CustomForInterupt(sender);
            }
        }

        /// <summary>
        /// Resumes both the tracker and the countdown before the state returns to running.
        /// </summary>
        private void AppContinueTracking()
        {
            _mTracker.ResumePomodoro();
            _mTimer.Start();
            _mAppstate = MainRunning;
        }

        private void CustomForInterupt(object sender)
        {
            var style = (Style)FindResource("ButtonPauseZune");
            ((Button)sender).Style = style;
        }

        private void CustomForContinue(object sender)
        {
            var style = (Style)FindResource("ButtonPlayZune");
            ((Button)sender).Style = style;
        }

        private void AppInteruptTracking()
        {
            _mTracker.InteruptPomodoro();
            PauseBackgroundService();
            _mAppstate = MainInterupted;
        }

        private void PauseBackgroundService()
        {
            _mTimer.Stop();
           PauseChronoAndTracking();
        }

        private void PauseChronoAndTracking()
        {
            
            _workChronoRatio.Pause();
            if (_hiscore != null)
                _hiscore.UserInteruptTracking();
        }

        private void StopAll()
        {
            // CancelAsync is accepted because SetupTaskTracker enables WorkerSupportsCancellation.
            // This does not wait for the worker to stop; a paused tracker is woken to check it.
            _bgtasktracker.CancelAsync();
            _mTracker.ResumePomodoro();
            CustomForContinue(buttPlay);
            InfoContextData.MinuteCounter = 0;
            InfoContextData.SecondCounter = 0;
            PauseBackgroundService();
            _mAppstate = MainStandBy;
        }

        private void AppStartTracking()
        {
            // Edits in the text box are pulled into the data model first, otherwise the selection
            // would miss unsaved changes.
            _mViewcontrol.UpdateDataFromView();
            var tasklist = _mData.GetSelectedTasks();
            int pomolength = 0;
            foreach (var pomoTask in tasklist)
            {
                AddTaskLog(LogsEntry.EvtAdd, pomoTask);
                // Sums the pomodoro counts of the selected tasks for the session log; tasks of 2
                // and 3 pomodoros give 5.
                pomolength += pomoTask.PomoLen;
            }
            if (_bgtasktracker.IsBusy)
            {
                _bgtasktracker.CancelAsync();

                // RunWorkerAsync throws InvalidOperationException while the worker is still busy,
                // so the old run has to finish first. This polls every 50 ms; the worker clears
                // IsBusy in a completion posted to this thread, so its queue is run meanwhile.
                while (_bgtasktracker.IsBusy)
                {
                    Thread.Sleep(50);
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                }
            }
            // Hides a dialog left open by a previous run and clears its answer, so the new run
            // does not pick up a stale choice.
            if (_mDialog.Visibility == Visibility.Visible)
            {
                _mDialog.Visibility = Visibility.Hidden;
                _mDialog.GetNextTask = false;
            }
            _bgtasktracker.RunWorkerAsync(tasklist);
            _mAppstate = MainRunning;
            SendToTaskLogger(pomolength);
        }

        private void SendToTaskLogger(int p)
        {
            _tasklogging.SessionStart(p);
        }

        #endregion

        private void ButtMiniClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void ButtCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }



        #region Dispose Pattern
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Guards against disposing twice. Workers and the timer are released only on the
            // disposing path.
            if (_disposed) return;
            if(disposing)
            {
                _bgawaythread.Dispose();
                _bgslackthread.Dispose();
                _bgtasktracker.Dispose();
                _bgwindowinfopoller.Dispose();
                _timerMinute.Dispose();
            }
            _disposed = true;
        }
        #endregion
    }
}
