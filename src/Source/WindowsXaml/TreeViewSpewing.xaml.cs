/*
 * Shows focus time per executable as a tree and keeps it current without rebinding. The first
 * collection passed to UpdateItemSource becomes the tree's items. Each later collection is merged
 * into it by MergeData, which adds new executables and window titles and copies fresh times into
 * rows already shown. A timer armed by LinkToItemsSource re-sorts the tree by total focus time on
 * the UI thread. Each time the context menu opens, it is rebuilt with one item that opens
 * FilteringSetupWin for the selected executable, plus its window title when a window row is
 * selected.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.DataStructure;
using Timer = System.Timers.Timer;

#endregion

namespace MiniPomo.Source.WindowsXaml
{
    public partial class TreeViewSpewing : Window
    {
        /// <summary>
        /// Shared list of tracked executables; the lock covers only reading or replacing the
        /// reference, not edits to the collection's contents.
        /// </summary>
        private static ObservableCollection<TreeWinInfo> _windowslist;

        public static ObservableCollection<TreeWinInfo> WindowsList
        {
            get
            {
                Monitor.Enter(Locker);
                try
                {
                    return _windowslist;
                }
                finally
                {
                    Monitor.Exit(Locker);
                }
            }
            set
            {
                Monitor.Enter(Locker);
                try
                {
                    _windowslist = value;
                }
                finally
                {
                    Monitor.Exit(Locker);
                }
            }
        }
        /// <summary>
        /// Without a synchronizing object this timer raises Elapsed on a thread-pool thread, which
        /// is why SortMyTreeView hands its work to the Dispatcher.
        /// </summary>
        private readonly Timer _msortTimer = new Timer();

        public TreeViewSpewing(LogViewSpew logView)
        {
            InitializeComponent();
            buttonlogview.Visibility = Visibility.Collapsed;

            // TitleBar Move by drag
            MouseLeftButtonDown += (obj, ev) => DragMove();
            // Starts empty; its item is built in contextMenuOpened on each opening, so it reflects
            // the current selection.
            var contextMenu = new ContextMenu();
            contextMenu.Opened += contextMenuOpened;
            TreeSlacker.ContextMenu = contextMenu;
        }

        private void contextMenuOpened(object sender, RoutedEventArgs args)
        {
            // Cleared first so that a target from an earlier opening cannot reach the click
            // handler when nothing usable is selected.
            _rmenuexe = null;
            _title = null;

            string exe, title;
            // A window row gives both exe and title; an executable row (TreeSpewData) gives only
            // the exe, and the title stays null.
            var slackerValue = TreeSlacker.SelectedValue as FocusedWindowInfoBase;
            if (slackerValue != null)
            {
                exe = slackerValue.ProcessName;
                title = slackerValue.Title;
            }
            else
            {
                var treespew = TreeSlacker.SelectedValue as TreeSpewData;
                if (treespew != null)
                {
                    exe = treespew.RootExecName;
                    title = null;
                }
                else
                {
                    // Nothing is selected that a rule can target, so the old item, whose target
                    // was just cleared, goes too.
                    ((ContextMenu) sender).Items.Clear();
                    return;
                }
            }
            _rmenuexe = exe;
            _title = title;
            var item = new MenuItem();
            var msg = "Create a rule policy for " + exe;
            if (_title != null)
                msg += " - " + _title;
            item.Header = msg;
            // Reads the fields rather than locals, so it uses the target set by the latest
            // opening; while SpewManager reports a lock, it only notifies the user.
            item.Click += (o, eventArgs) =>
            {
                if (SpewManager.IsLocked)
                {
                    SpewManager.NotifyUserIsLocked();
                    return;
                }
                var filterWin = new FilteringSetupWin(_rmenuexe, _title);
                filterWin.ShowDialog();
            };
            var cmenu = sender as ContextMenu;
            // Detaches MenuItem_OnClick from the previous first item before the old items are
            // dropped and the new one added.
            if (!cmenu.Items.IsEmpty)
            {
                var first = cmenu.Items[0] as MenuItem;
                first.Click -= MenuItem_OnClick;
            }
            cmenu.Items.Clear();
            cmenu.Items.Add(item);
        }

        public static readonly object Locker = new object();
        #region items source

        public ObservableCollectionEx<TreeWinInfo> LinkToItemsSource
        {
            set
            {
                
                TreeSlacker.ItemsSource = value;
                _msortTimer.Interval = UserStuff.TreeViewRefreshInterval;
                _msortTimer.Elapsed += SortMyTreeView;
                _msortTimer.Enabled = true;
                _msortTimer.Start();
            }
        }

        /// <summary>
        /// Queued at Background priority because it runs on the timer thread. While the tree has
        /// keyboard focus the order is left alone; otherwise clearing and re-adding the description
        /// makes the view re-sort with the highest TotalFocusTime first.
        /// </summary>
        private void SortMyTreeView(object sender, EventArgs elapsedEventArgs)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                if (!TreeSlacker.IsFocused)
                {
                    TreeSlacker.Items.SortDescriptions.Clear();
                    TreeSlacker.Items.SortDescriptions.Add(new SortDescription("TotalFocusTime", ListSortDirection.Descending));
                }
            }));
            
        }


        /// <summary>
        /// The first call binds winList and remembers it in _currList; later calls merge into that
        /// bound list instead of rebinding, so existing rows stay in place.
        /// </summary>
        public void UpdateItemSource(ObservableCollection<TreeWinInfo> winList)
        {
            if (TreeSlacker.ItemsSource == null)
            {
                _currList = winList;
                TreeSlacker.ItemsSource = winList;
            }
            else
            {
                MergeData(_currList, winList);
            }
        }

        /// <summary>
        /// Pairs a window entry with its executable node. Equality and hashing use only a key built
        /// from the exe name, a fixed separator and the title, so pairs from different snapshots
        /// match when both strings match.
        /// </summary>
        class EntryOfTree : IEqualityComparer<EntryOfTree>
        {
            private readonly string Key;
            public readonly TreeWinInfo Parent;
            public readonly FocusedWindowInfo Child;

            public EntryOfTree(TreeWinInfo p, FocusedWindowInfo w)
            {
                Parent = p;
                Child = w;
                Key = p.RootExecName + ":!@!:" + "KeyEntry:"+ w.Title;
            }

            public bool Equals(EntryOfTree x, EntryOfTree y)
            {
                if (x == null)
                    return false;
                if (y == null)
                    return false;
                return x.Key == y.Key;
            }

            public int GetHashCode(EntryOfTree obj)
            {
                return obj.Key.GetHashCode();
            }

            // Except and Intersect compare with these, so entries match by their key.
            public override bool Equals(object obj)
            {
                return Equals(this, obj as EntryOfTree);
            }

            public override int GetHashCode()
            {
                return GetHashCode(this);
            }
        }
        /// <summary>
        /// Merges a newer snapshot into the bound list in place. The queries are deferred, and
        /// oldParents reads oldsource live, so an executable node added early in the first loop is
        /// found for later entries of that same executable.
        /// </summary>
        public void MergeData(ObservableCollection<TreeWinInfo> oldsource, ObservableCollection<TreeWinInfo> newsource)
        {
            var oldEntries =
                from parent in oldsource
                from child in parent.WinChildEntry
                select new EntryOfTree(parent, child);
            var oldParents =
                from parent in oldsource select parent;
            var newEntries =
                from parent in newsource
                from child in parent.WinChildEntry
                select new EntryOfTree(parent, child);

            // Entries are matched by exe name plus window title, so two windows of one exe with
            // the same title count as a single entry. Both lists are taken before oldsource
            // changes: the new entries it lacks, and the new entries of those it has.
            var addedEntries = newEntries.Except(oldEntries).ToList();
            var commonEntries = newEntries.Intersect(oldEntries).ToList();

            for (int i = 0; i < addedEntries.Count(); i++)
            {
                EntryOfTree entry = addedEntries.ElementAt(i);
                var parents = 
                    from eparent in oldParents
                    where eparent.RootExecName == entry.Parent.RootExecName
                    select eparent;
                // Unknown executable: its whole node, children included, is added. Known
                // executable with a different node object: only the child joins the shown node.
                // When the found node is the very object just added, the child is already in it,
                // so nothing is done.
                if (!parents.Any())
                    oldsource.Add(entry.Parent);
                else if (parents.First() != entry.Parent)
                    parents.First().WinChildEntry.Add(entry.Child);
                
            }


            // Entries present in both lists keep their shown row, which takes the new entry's time
            // (so a selected title stays selected), and the parent's total is shown anew.
            for (int i = 0; i < commonEntries.Count(); i++)
            {
                EntryOfTree entry = commonEntries.ElementAt(i);
                var parents =
                    from eparent in oldsource
                    where eparent.RootExecName == entry.Parent.RootExecName
                    select eparent;
                // A common entry also came from the old list, so a node with this exe and a child
                // with this title exist and First finds them; when several children share the
                // title, only the first one is updated.
                var parent = parents.First();
                var shownEntries = from eachKid in parent.WinChildEntry
                                   where eachKid.Title == entry.Child.Title
                                   select eachKid;
                var shownEntry = shownEntries.First();
                shownEntry.FocusedTimeInSecond = entry.Child.FocusedTimeInSecond;
                parent.ChildUpdated();
            }
        }
        #endregion

        #region On tap buttons
        /// <summary>
        /// Opens rule setup with no preset executable or title, unlike the context menu item.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            var filterWin = new FilteringSetupWin();
            filterWin.ShowDialog();
        }

        // CLOSING CONTEXT
        void MinimizeButtonClick(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        void ClosingButtonClick(object sender, RoutedEventArgs e)
        {
            // Hides rather than closes, so the window and its bound data stay alive and it can be
            // shown again.
            Visibility = Visibility.Hidden;
        }

        #endregion


        /// <summary>
        /// Target of the current context menu, set in contextMenuOpened and read by its item's
        /// click handler.
        /// </summary>
        private string _rmenuexe;
        private string _title;
        private ObservableCollection<TreeWinInfo> _currList;

        /// <summary>
        /// Shows the executable name only for a selected executable row; window rows and empty
        /// selection do nothing.
        /// </summary>
        private void MenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            var selected = TreeSlacker.SelectedItem as TreeSpewData;
            if (selected != null)
                MessageBox.Show("rule on:" + selected.RootExecName);
        }

        private void buttonlogview_Click_1(object sender, RoutedEventArgs e)
        {
        }
    }
}
