/*
 * Packs what listeners need to report a window that matched a filter: its identity, focus time,
 * ban state and the filter's limits. One constructor takes a single window and fills WinHandle.
 * The other takes a window tree, sets WinHandle to -1 and exposes the child handles through
 * AllWindowsHandle.
 */
using System;
using MiniPomo.Properties;
using System.Collections.Generic;
using System.Linq;

#region usings


#endregion

namespace MiniPomo
{
    /// <summary>
    /// Send by the monitor and all window dialog boxes
    /// </summary>
    public class WinInfoSpewArgs : EventArgs
    {
        public readonly bool FirstNotify;
        public bool SingleWindow;
        public Int64 WinHandle;
        public IEnumerable<Int64> AllWindowsHandle;
        public string ProcessName;
        public Int32 FocusedTimeInSecond;
        public string Title;
        public bool IsSpewBanActive;
        public int MaxAllowedTime;
        public int CycleLen;
        public DateTime NextCycleStart;

        public WinInfoSpewArgs(FocusedWindowInfo win,SpewFilter spewFilter, bool first = true)
        {
            this.FirstNotify = first;

            // SingleWindow tells listeners to use WinHandle; AllWindowsHandle stays null here.
            this.SingleWindow = true;
            this.WinHandle = win.WinHandle;

            this.ProcessName = win.ProcessName;

            this.Title = win.Title;

            this.IsSpewBanActive = win.IsSpewBanActive;

            this.FocusedTimeInSecond = win.FocusedTimeInSecond;

            this.MaxAllowedTime = spewFilter.AllowedTime;
            this.CycleLen = spewFilter.CycleTimeLimit;
            // The cycle's start plus its length in seconds; e.g. a start of 10:00 with
            // CycleTimeLimit 3600 gives 11:00.
            this.NextCycleStart = win.CycleBeginTime.AddSeconds(spewFilter.CycleTimeLimit);
        }

        public WinInfoSpewArgs(TreeWinInfo win, SpewFilter spewFilter, bool first = true)
        {
            this.FirstNotify = first;
            this.SingleWindow = false;
            this.WinHandle = -1;

            // Create an enumerable that lazy gen win handles
            this.AllWindowsHandle = from x in win.WinChildEntry select x.WinHandle;

            this.ProcessName = win.RootExecName;
            this.FocusedTimeInSecond = win.TotalFocusTime;

            Title = Resources.resSpewMonitor_cs0_;
            this.IsSpewBanActive = win.IsSpewBanActive;
            this.MaxAllowedTime = spewFilter.AllowedTime;
            this.CycleLen = spewFilter.CycleTimeLimit;
            this.NextCycleStart = win.CycleBeginTime.AddSeconds(spewFilter.CycleTimeLimit);
        }

    }
}
