/*
 * Represents one application node in the tree: a root executable name, its child window entries,
 * and the ban and cycle state kept for it. Time in the current cycle is not stored on the node but
 * summed from the children, and writing it spreads the value evenly over them. Nodes compare by
 * TotalFocusTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Polenter.Serialization;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo
{
    /// <summary>
    /// Treeview data source
    /// </summary>
    [Serializable]
    public class TreeWinInfo : TreeSpewData, ISpewMonitoringGlue, IComparable<TreeWinInfo>
    {

        public TreeWinInfo()
        {
        }
        public TreeWinInfo(string execName, ObservableCollection<FocusedWindowInfo> entries)
        {
            RootExecName = execName;
            WinChildEntry = entries;
            // A new node starts without an active ban.
            IsSpewBanActive = false;
        }

        public bool IsCurrentlyFocused { get; set; }
        public DateTime BanBeginTime { get; set; }
        public bool IsSpewBanActive { get; set; }
        public DateTime CycleBeginTime { get; set; }

        /// <summary>
        /// Resets every child's cycle counter, so SecondSpewedInCurrentCycle reads 0 right
        /// afterward.
        /// </summary>
        public void ClearChild()
        {
            foreach (var child in WinChildEntry)
            {
                child.SecondSpewedInCurrentCycle = 0;
            }
        }

        #region Computed Property

        /// <summary>
        /// This value is derived from the children, so it is kept out of serialization; saving the
        /// children already preserves it.
        /// </summary>
        [ExcludeFromSerialization]
        public TimeSpan SpewedInCurrentCycleSpan
        {
            get { return TimeSpan.FromSeconds(SecondSpewedInCurrentCycle); }
        }

        [ExcludeFromSerialization]
        public int SecondSpewedInCurrentCycle
        {
            // The sum is recomputed on each read, so children with 30 and 45 seconds give 75.
            get { return WinChildEntry.Sum(x => x.SecondSpewedInCurrentCycle); }
            set
            {
                Evilog.L(Properties.Resources.resTreeWinInfo_cs4_WHO_SET_ME_);
                // With no children the setter only logs and changes nothing, which also avoids
                // dividing by zero.
                if (WinChildEntry.Any())
                {

                    // Integer division spreads the value evenly, e.g. 10 over 3 children gives
                    // 10 / 3 = 3 each, so the sum can differ from value.
                    var share = value / WinChildEntry.Count;
                    Evilog.L(Properties.Resources.resTreeWinInfo_cs5_share_of_ + share + Properties.Resources.resTreeWinInfo_cs6_over_ + WinChildEntry.Count
                        + Properties.Resources.resTreeWinInfo_cs7_child_);
                    foreach (var child in WinChildEntry)
                    {

                        child.SecondSpewedInCurrentCycle = share;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Orders nodes by ascending TotalFocusTime, so a sort puts the least-used application
        /// first.
        /// </summary>
        public int CompareTo(TreeWinInfo other)
        {
            return TotalFocusTime.CompareTo(other.TotalFocusTime);
        }
    }
}
