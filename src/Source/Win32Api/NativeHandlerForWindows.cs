using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using MiniPomo.Properties;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.Database;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.Win32Api
{
    /// <summary>
    /// Polls the foreground window and adds the time since the last poll to that window's entry
    /// under its program. WinInfoChanged is raised after each counted poll; a switch to another
    /// program is kept as a TimeEvent for the timeline.
    /// </summary>
    public class NativeHandlerForWindows
    {
        private readonly Dispatcher _dispatcher;
        private readonly IconCache _icons;
        private readonly object _locker = new object();
        private readonly Dictionary<string, TreeWinInfo> _tree = new Dictionary<string, TreeWinInfo>();
        private readonly List<TimeEvent> _timeEvents = new List<TimeEvent>();
        private DateTime _lastPoll = DateTime.Now;
        private bool _paused;
        private TimeEvent _currentEvent;

        /// <summary>Program switches seen since the last call of TakeAppSwitches.</summary>
        private static int _appSwitches;

        public event EventHandler<WinInfoChangedArgs> WinInfoChanged;

        public NativeHandlerForWindows(Dispatcher dispatcher, IconCache icons)
        {
            _dispatcher = dispatcher;
            _icons = icons;
        }

        public string CurrentFocusedExecutable { get; private set; }

        public ObservableCollection<TreeWinInfo> CreateTreeView()
        {
            lock (_locker)
            {
                return new ObservableCollection<TreeWinInfo>(_tree.Values);
            }
        }

        /// <summary>
        /// Copies for the tree view: the poller goes on changing its own objects, and the copies
        /// change only where the view merges them, on its Dispatcher.
        /// </summary>
        public ObservableCollection<TreeWinInfo> CopyTreeView()
        {
            lock (_locker)
            {
                return new ObservableCollection<TreeWinInfo>(_tree.Values.Select(exe => new TreeWinInfo(exe.RootExecName,
                    new ObservableCollection<FocusedWindowInfo>(exe.WinChildEntry.Select(w => w.Copy())))));
            }
        }

        /// <summary>
        /// Writes the program switches not stored yet, the current one included.
        /// </summary>
        public void SavePendingTimeEvents(DbLogging db)
        {
            lock (_locker)
            {
                if (_currentEvent != null)
                    _timeEvents.Add(_currentEvent);
                db.AddTimeEvents(_timeEvents);
                _timeEvents.Clear();
                _currentEvent = null;
            }
        }

        public void PauseTracking()
        {
            _paused = true;
        }

        public void ResumeTracking()
        {
            _lastPoll = DateTime.Now;
            _paused = false;
        }

        public static int TakeAppSwitches()
        {
            return Interlocked.Exchange(ref _appSwitches, 0);
        }

        /// <summary>
        /// Never returns, so it runs on its own worker.
        /// </summary>
        public void FetchWindow()
        {
            while (true)
            {
                Thread.Sleep(ProgParameters.WindowsPollingFreq * 1000);
                Evilog.L(Resources.resNativeHandlerForWindows_cs17_Polling_, Evilog.INFO);
                try
                {
                    var handle = GetForegroundWindow();
                    var process = ProcessOfWindow(handle);
                    if (process == null)
                        continue;
                    var now = DateTime.Now;
                    var seconds = (int)Math.Round((now - _lastPoll).TotalSeconds);
                    _lastPoll = now;
                    if (_paused)
                        continue;
                    var win = AddFocus(process.ProcessName, TitleOfWindow(handle), handle.ToInt64(), seconds, now);
                    if (win.Icon == null)
                    {
                        var icon = IconOfProcess(process);
                        win.Icon = icon;
                        // Stored once for each program, and again when the cache finds it old.
                        if (icon != null && _icons.GetIcon(process.ProcessName).ReturnMsg != IconCache.GotIcon)
                            _icons.UpdateIcon(process.ProcessName, icon);
                    }
                    WinInfoChanged?.Invoke(this, new WinInfoChangedArgs());
                }
                catch (Exception ex)
                {
                    Evilog.L(Resources.resNativeHandlerForWindows_cs15_FUQN_error_in_getactivewindows_ex_ + ex.Message, Evilog.ERROR);
                }
            }
        }

        /// <summary>
        /// The bookkeeping of one poll: seconds of focus go to the window titled title under the
        /// program processName, which becomes the only focused one.
        /// </summary>
        public FocusedWindowInfo AddFocus(string processName, string title, long handle, int seconds, DateTime now)
        {
            FocusedWindowInfo win;
            lock (_locker)
            {
                TreeWinInfo exe;
                if (!_tree.TryGetValue(processName, out exe))
                {
                    exe = new TreeWinInfo(processName, new ObservableCollection<FocusedWindowInfo>()) { CycleBeginTime = now };
                    _tree.Add(processName, exe);
                }
                win = exe.WinChildEntry.FirstOrDefault(w => w.Title == title);
                if (win == null)
                {
                    Evilog.L(Resources.resNativeHandlerForWindows_cs1_new_WinInfo_Num_Entry_ + _tree.Count, Evilog.INFO);
                    win = new FocusedWindowInfo { ProcessName = processName, Title = title, CycleBeginTime = now };
                    exe.WinChildEntry.Add(win);
                }
                foreach (var other in _tree.Values)
                {
                    other.IsCurrentlyFocused = other == exe;
                    foreach (var child in other.WinChildEntry)
                        child.IsCurrentlyFocused = child == win;
                }
                win.WinHandle = handle;
                win.FocusedTimeInSecond += seconds;
                win.TotalMonitoringInSeconds += seconds;
                win.SecondSpewedInCurrentCycle += seconds;
                exe.ChildUpdated();
                CountSwitch(processName, seconds, now);
                CurrentFocusedExecutable = processName;
            }
            return win;
        }

        private void CountSwitch(string processName, int seconds, DateTime now)
        {
            if (_currentEvent != null && _currentEvent.ExecName == processName)
            {
                _currentEvent.LenSeconds += seconds;
                return;
            }
            if (_currentEvent != null)
            {
                Interlocked.Increment(ref _appSwitches);
                _timeEvents.Add(_currentEvent);
            }
            _currentEvent = new TimeEvent { ExecName = processName, StartDate = now.AddSeconds(-seconds), LenSeconds = seconds };
            if (_timeEvents.Count < ProgParameters.MaxCachedTimeEntriesBeforeUpdate)
                return;
            var batch = _timeEvents.ToList();
            _timeEvents.Clear();
            ThreadPool.QueueUserWorkItem(state =>
            {
                using (var db = new DbLogging(UserStuff.EntityConnectionStringBuilder()))
                    db.AddTimeEvents(batch);
            });
        }

        #region Win32

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpWindowText, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        private static string TitleOfWindow(IntPtr handle)
        {
            var text = new StringBuilder(512);
            GetWindowText(handle, text, text.Capacity);
            return text.ToString();
        }

        private static Process ProcessOfWindow(IntPtr handle)
        {
            uint pid;
            if (handle == IntPtr.Zero || GetWindowThreadProcessId(handle, out pid) == 0)
                return null;
            return Process.GetProcessById((int)pid);
        }

        /// <summary>
        /// The program's icon, made on the UI thread and frozen so that any thread can read it;
        /// null where the executable can't be read.
        /// </summary>
        private BitmapSource IconOfProcess(Process process)
        {
            try
            {
                using (var icon = Icon.ExtractAssociatedIcon(process.MainModule.FileName))
                {
                    return (BitmapSource)_dispatcher.Invoke(new Func<BitmapSource>(() =>
                    {
                        var image = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                        image.Freeze();
                        return image;
                    }));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
