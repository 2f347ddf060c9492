/*
 * Checks how long each tracked window and each application has been focused against the configured
 * filters, and raises a static event when a limit is passed. Monitor runs under the config's
 * filter lock. It first checks every child window against every filter that matches it, starting a
 * new cycle when the old one has expired. A window over its limit with no matching allow rule gets
 * a new ban or a renewed notice, and a renewed notice ends the whole pass. It then checks each
 * application tree whose executable has a filter with the resource title. Cycle start, spewed
 * seconds and ban state are stored on the window objects through ISpewMonitoringGlue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MiniPomo.Source.DataStructure;

namespace MiniPomo.Source.ConfigAndPreference
{
    public class WinInfoSpewArgs:EventArgs
    {
        /// <summary>
        /// False when the notice repeats a ban that is already active, and true for the first
        /// notice of a ban.
        /// </summary>
        public readonly bool FirstNotify;
        public bool SingleWindow;
        public long WinHandle;
        /// <summary>
        /// Set only by the tree constructor, so it stays null for a single-window notice.
        /// </summary>
        public IEnumerable<long> AllWindowsHandle;
        public string ProcessName;
        public int FocusedTimeInSecond;
        public string Title;
        public bool IsSpewBanActive;
        public int MaxAllowedTime;
        public int CycleLen;
        public DateTime NextCycleStart;

        /// <summary>
        /// NextCycleStart is the window's cycle start plus CycleTimeLimit seconds; a cycle that
        /// began 100 seconds ago with a limit of 3600 gives a moment 3500 seconds from now.
        /// </summary>
        public WinInfoSpewArgs(FocusedWindowInfo win,SpewFilter spewFilter, bool first=true)
        {
            FirstNotify = first;
            SingleWindow = true;
            WinHandle = win.WinHandle;
            ProcessName = win.ProcessName;
            Title = win.Title;
            IsSpewBanActive = win.IsSpewBanActive;
            FocusedTimeInSecond = win.FocusedTimeInSecond;
            MaxAllowedTime = spewFilter.AllowedTime;
            CycleLen = spewFilter.CycleTimeLimit;
            NextCycleStart = win.CycleBeginTime.AddSeconds(spewFilter.CycleTimeLimit);
        }
        /// <summary>
        /// WinHandle -1 marks a tree notice with no single window; the child handles are a lazy
        /// projection of WinChildEntry, read when the handler enumerates them.
        /// </summary>
        public WinInfoSpewArgs(TreeWinInfo win, SpewFilter spewFilter, bool first=true)
        {
            FirstNotify = first;
            SingleWindow = false;
            WinHandle = -1;
            AllWindowsHandle = win.WinChildEntry.Select(x => x.WinHandle);
            ProcessName = win.RootExecName;
            FocusedTimeInSecond = win.TotalFocusTime;
            Title = Properties.Resources.resSpewMonitor_cs0_;
            IsSpewBanActive = win.IsSpewBanActive;
            MaxAllowedTime = spewFilter.AllowedTime;
            CycleLen = spewFilter.CycleTimeLimit;
            NextCycleStart = win.CycleBeginTime.AddSeconds(spewFilter.CycleTimeLimit);
        }

    }
    public class SpewMonitor
    {
        /// <summary>
        /// Seconds that must pass after BanBeginTime before a banned, focused window is notified
        /// again.
        /// </summary>
        public static readonly int TimeReFresh = ProgParameters.ReNotifyTimeout;
        /// <summary>
        /// Only a gap strictly greater than TimeReFresh counts, so exactly TimeReFresh seconds
        /// still returns false.
        /// </summary>
        public bool IsReNotifyNeeded(ISpewMonitoringGlue win)
        {   
            if (DateTime.Now.Subtract(win.BanBeginTime).TotalSeconds > TimeReFresh)
            {
                return true;
            }
            return false;
        }
        
        public void Monitor(ObservableCollection<TreeWinInfo> winList, SpewConfig conf)
        {
            lock (conf.LockFilterList)
            {
                var filterList = conf.FilterList;
                //treewin -> hosttree-> child window
                var childList = winList.SelectMany(w => w.WinChildEntry, (w, child) => new {titleWindow = child, w});
                // Cross join of filters and child windows: a window matched by two filters appears
                // twice and is checked once for each filter.
                var list = filterList.SelectMany(f => childList, (f, win) => new {f, win})//-> single child process and title
                    .Where(a=>a.f.IsFilterMatching(a.win.titleWindow.ProcessName,a.win.titleWindow.Title))//-> filter for single process title
                    .Select(a=>new {winintree=a.win, filter=a.f});

                // Deferred query, so each Any call below filters the list again.
                var allowedlist = filterList.Where(f => f.Allow);
                foreach (var item in list.ToArray())
                {
                    // check cycle first, if ti is up, setup a new one from the ground
                    var filter = item.filter;
                    var thewininfo = item.winintree;
                    // An expired cycle clears the spewed seconds and the ban before the limit
                    // check, so the check sees a fresh cycle.
                    if (DateTime.Now.Subtract(thewininfo.titleWindow.CycleBeginTime).TotalSeconds > filter.CycleTimeLimit)
                    {
                        SetupNextCycle(thewininfo.titleWindow);
                    }

                    // When CheckSpewer reports the window over its allowance, the ban step runs
                    // and the ban-clearing line below is skipped by continue.
                    if (filter.CheckSpewer(thewininfo.titleWindow.SecondSpewedInCurrentCycle))
                    {
                        filter.ResetSpewed();
                        // now we have to check the exception! but this time we check every single time, for every window, becasuse the treewin only remember the first one
                        if (!allowedlist.Any(x => x.IsFilterMatching(thewininfo.titleWindow.ProcessName, thewininfo.titleWindow.Title)))
                        {
                            var actionResult = TakeSpewActionForWindows(thewininfo.titleWindow, filter);
                            // Only a renewed notice returns 1; it skips the remaining windows and
                            // the whole parent pass, while -1 and 0 go on to the next item.
                            if (actionResult == 1) return; // single notify is produced, so lets exit with that
                        }
                        //exit the cycle for another item
                        continue;
                    }
                    // Under the limit the ban is lifted, so the next time the limit is passed a
                    // first notice is raised again.
                    thewininfo.titleWindow.IsSpewBanActive = false; 
                }

                // these are the wins which are allowed in the parent level:
                foreach (var parentWindow in winList)
                {
                    // Executable names are compared case-insensitively through ToLower, and the
                    // title must equal the resource string exactly.
                    var parentList = filterList.Where(f =>
                        f.ExecutableName.ToLower() == parentWindow.RootExecName.ToLower() &&
                        f.Title == Properties.Resources.resSpewMonitor_cs3_);
                    if (parentList.Any())
                    {
                        if (DateTime.Now.Subtract(parentWindow.CycleBeginTime).TotalSeconds >
                            parentList.First().CycleTimeLimit)
                        {
                            SetupNextCycle(parentWindow);
                        }
                        // if up in cycle start notify
                        if (parentList.First().CheckSpewer(parentWindow.SecondSpewedInCurrentCycle))
                        {
                            // Only an allow rule whose Title is exactly ".*" suppresses an
                            // application notice, and the return value of TakeSpewAction is
                            // ignored here, so a renewal does not stop later parents.
                            if (!allowedlist.Any(x => x.IsFilterMatching(parentWindow.RootExecName, null) && x.Title == ".*"))
                                TakeSpewAction(parentWindow, parentList.First());
                            // ResetSpewed is called even when an allow rule suppressed the notice,
                            // unlike the window pass above, where it also runs first.
                            parentList.First().ResetSpewed();
                        }
                        else
                        {
                            parentWindow.IsSpewBanActive = false;
                        }
                    }
                }
            }
        }

        public void RewindTimeCycle(ISpewMonitoringGlue win, SpewFilter fil)
        {
            // Lowers the spewed count by a fixed number of seconds after each notice; nothing
            // keeps the count from going below zero.
            win.SecondSpewedInCurrentCycle -= ProgParameters.RewindSpewedTimeBySeconds;
        }
        //-1 no action, 0 action successful for window, 1 action successful for app (return case)
        public int TakeSpewAction(TreeWinInfo win, SpewFilter filter)
        {
            // During a ban, a new notice is raised only while the window has focus and the refresh
            // interval has passed; resetting BanBeginTime makes the next renewal wait the full
            // interval again.
            if (win.IsSpewBanActive)
            {
                if (win.IsCurrentlyFocused && IsReNotifyNeeded(win))
                {
                    RewindTimeCycle(win, filter);
                    OnWinInfoSpewChanged(new WinInfoSpewArgs(win, filter, false));
                    win.BanBeginTime = DateTime.Now;
                    return 1;
                }
                return -1;
            }
            else
            {
                // No ban yet: rewind the count, then start the ban and raise a first notice.
                RewindTimeCycle(win, filter);
                NotifySpewing(win, filter);
                return 0;
            }
        }
        //-1 no action, 0 action successful for window, 1 action successful for app (return case)
        public int TakeSpewActionForWindows(FocusedWindowInfo win, SpewFilter thefilter)
        {
            if (win.IsSpewBanActive)
            {
                if (win.IsCurrentlyFocused && IsReNotifyNeeded(win))
                {
                    RewindTimeCycle(win, thefilter);
                    OnWinInfoSpewChanged(new WinInfoSpewArgs(win, thefilter, false));
                    win.BanBeginTime = DateTime.Now;
                    return 1;
                }
                return -1;
            }
            else
            {
                RewindTimeCycle(win, thefilter);
                NotifySpewing(win, thefilter);
                return 0;
            }
        }

        /// <summary>
        /// Starts a new cycle at the current time with zero spewed seconds and no ban.
        /// </summary>
        private static void SetupNextCycle(ISpewMonitoringGlue thewininfo)
        {
            thewininfo.SecondSpewedInCurrentCycle = 0;
            thewininfo.IsSpewBanActive = false;
            thewininfo.CycleBeginTime = DateTime.Now;
        }

        private void NotifySpewing(TreeWinInfo winInfoValue, SpewFilter f)
        {
            SetupStartBan(winInfoValue);
            OnWinInfoSpewChanged(new WinInfoSpewArgs(winInfoValue, f, true));
        }
        private void NotifySpewing(FocusedWindowInfo winInfoValue, SpewFilter f)
        {
            SetupStartBan(winInfoValue);
            OnWinInfoSpewChanged(new WinInfoSpewArgs(winInfoValue, f, true));
        }

        private void SetupStartBan(ISpewMonitoringGlue winInfoValue)
        {
            winInfoValue.IsSpewBanActive = true;
            winInfoValue.BanBeginTime = DateTime.Now;
        }

        /// <summary>
        /// Static, so subscribers receive notices from every SpewMonitor instance; the sender tells
        /// them which one raised it.
        /// </summary>
        public static event EventHandler<WinInfoSpewArgs> WinInfoSpewChanged;

        protected virtual void OnWinInfoSpewChanged(WinInfoSpewArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            EventHandler<WinInfoSpewArgs> handler = WinInfoSpewChanged;
            if (handler != null) handler(this, e);
        }
    }
}
