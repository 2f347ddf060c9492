/*
 * Shows a tree of focused windows grouped by executable, keeps it sorted by focus time, and merges
 * each fresh snapshot into the collection already on screen. The first snapshot passed to
 * UpdateItemSource is bound directly. Later snapshots go through MergeData, which adds new window
 * entries and swaps in new copies of existing ones without replacing the bound collection. A
 * right-click menu, rebuilt from the current selection each time it opens, offers to create a
 * filtering rule for that executable or window. A timer re-applies the sort on the UI thread.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel;
using System.Timers;
using System.Windows.Threading;

namespace MiniPomo
{
    /// <summary>
    /// TreeViewSpewing.xaml に対する相互作用ロジック
    /// </summary>
    public partial class TreeViewSpewing : Window
    {
        private string _rmenuexe;
        private string _title;

        /// <summary>
        /// Backing field for the static WindowsList, read and written only inside a lock on Locker.
        /// </summary>
        private static ObservableCollection<TreeWinInfo> _windowslist;
        public static ObservableCollection<TreeWinInfo> WindowsList
        {
            get
            {
                lock (Locker)
                {
                    return _windowslist;
                }
            }
            set
            {
                lock (Locker)
                {
                    _windowslist = value;
                }
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so its handler has to hand
        /// UI work to the dispatcher.
        /// </summary>
        private readonly Timer _msortTimer;

        public TreeViewSpewing(LogViewSpew logView)
        {
            _msortTimer = new Timer();
            InitializeComponent();

            buttonlogview.Visibility = Visibility.Collapsed;
            // Pressing the left button anywhere on the window starts dragging it.
            this.MouseLeftButtonDown += (obj, ev) => this.DragMove();

            var ctx = new ContextMenu();

            // The menu is rebuilt on every open, so its single item always names whatever is
            // selected at that moment.
            ctx.Opened += (sender, args) =>
            {
                _rmenuexe = null;
                _title = null;

                string exe, tit;
            
                // A window entry gives a rule scoped to its process name and window title.
                var outerItemEntry = (TreeSlacker.SelectedValue as FocusedWindowInfoBase);
                if (outerItemEntry != null)
                {
                    exe = outerItemEntry.ProcessName;
                    tit = (outerItemEntry).Title;
                }
                else
                {
                    var outerItem = TreeSlacker.SelectedValue as TreeSpewData;

                    // Nothing a rule can target: the old item goes, as its target was just cleared.
                    if (outerItem == null)
                    {
                        ((ContextMenu) sender).Items.Clear();
                        return;
                    }

                    // An executable node has no title, so the rule and header cover the whole
                    // executable.
                    exe = outerItem.RootExecName;
                    tit = null;
                }

                _rmenuexe = exe;
                _title = tit;

                var mi = new MenuItem();
                // For example, exe "notepad" and title "Untitled" give "Create a rule policy for
                // notepad - Untitled".
                string head = "Create a rule policy for " + exe;
                if (_title != null)
                {
                    head += " - " + _title;
                }

                mi.Header = head;

                // The handler reads the _rmenuexe and _title fields when clicked, so it uses the
                // values set by the most recent open.
                mi.Click += (o, eventArgs) =>
                {
                    // If someone manipulated information without knowing a password
                    if (SpewManager.IsLocked)
                    {
                        SpewManager.NotifyUserIsLocked();
                        return;
                    }

                    var rwin = new FilteringSetupWin(_rmenuexe, _title);
                    rwin.ShowDialog();
                };

                var c = sender as ContextMenu;

                if (!c.Items.IsEmpty)
                {
                    var fitem = c.Items[0] as MenuItem;
                    fitem.Click -= MenuItem_OnClick; // Remove OLD Handler!
                }

                // Clearing before adding leaves exactly one item in the menu after every open.
                c.Items.Clear();
                c.Items.Add(mi);
            };

            TreeSlacker.ContextMenu = ctx;
        }

        /// <summary>
        /// Setting this binds the tree to the collection and starts the periodic sort.
        /// </summary>
        public ObservableCollectionEx<TreeWinInfo> LinkToItemsSource
        {
            set
            {
                TreeSlacker.ItemsSource = value;
                // System.Timers.Timer takes its interval in milliseconds.
                _msortTimer.Interval = UserStuff.TreeViewRefreshInterval;
                _msortTimer.Elapsed += SortMyTreeView;
                _msortTimer.Enabled = true;
                _msortTimer.Start();
            }
        }

        private void SortMyTreeView(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // Background priority lets the re-sort wait behind input and rendering work on the UI
            // thread.
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                // No re-sort happens while the tree itself has focus.
                if (TreeSlacker.IsFocused)
                    return;

                // Clearing first keeps a single sort description instead of adding another one on
                // every tick.
                TreeSlacker.Items.SortDescriptions.Clear();
                TreeSlacker.Items.SortDescriptions.Add(new SortDescription("TotalFocusTime", ListSortDirection.Descending));
            }));
        }

        /// <summary>
        /// The collection bound on the first update; later snapshots are merged into it in place.
        /// </summary>
        private ObservableCollection<TreeWinInfo> _currList;
        public static readonly object Locker = new object();

        /// <summary>
        /// The first call binds winList and remembers it. Later calls keep that binding and merge
        /// winList's contents into the remembered collection.
        /// </summary>
        public void UpdateItemSource(ObservableCollection<TreeWinInfo> winList)
        {
            if (TreeSlacker.ItemsSource == null)
            {
                _currList = winList;
                TreeSlacker.ItemsSource = winList;
                return;
            }
            MergeData(_currList, winList);
        }

        /// <summary>
        /// Pairs a parent node with one of its child windows. Two entries count as the same when
        /// their keys match, whatever objects they hold.
        /// </summary>
        private class EntryOfTree : IEqualityComparer<EntryOfTree>
        {
            private readonly string Key;
            public readonly TreeWinInfo Parent;
            public readonly FocusedWindowInfo Child;

            public EntryOfTree(TreeWinInfo p, FocusedWindowInfo w)
            {
                Parent = p;
                Child = w;
                // For example, parent "notepad" and child title "Untitled" give the key
                // "notepad:!@!:KeyEntry:Untitled".
                Key = p.RootExecName + ":!@!:KeyEntry:" + w.Title;
            }

            public bool Equals(EntryOfTree x, EntryOfTree y)
            {
                // A null on either side never matches.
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
        /// Merges newsource into oldsource by executable name and window title. Entries missing
        /// from newsource stay in oldsource, because this method only adds and replaces. Example:
        /// old holds chrome{A}, new holds chrome{A,B} and notepad{C}. B is added under the old
        /// chrome, notepad is added whole, and A is replaced by its new copy.
        /// </summary>
        public void MergeData(ObservableCollection<TreeWinInfo> oldsource, ObservableCollection<TreeWinInfo> newsource)
        {
            IEnumerable<EntryOfTree> ps = from parent in oldsource
                from child in parent.WinChildEntry
                select new EntryOfTree(parent, child);

            // This query is lazy, so it re-reads oldsource on each use and finds parents that the
            // loop below has just added.
            IEnumerable<TreeWinInfo> pwin = from parent in oldsource
                select parent;

            IEnumerable<EntryOfTree> ns = from parent in newsource
                from child in parent.WinChildEntry
                select new EntryOfTree(parent, child);

            // The new entries that the shown list lacks, taken into a list before the loop adds to
            // oldsource.
            IEnumerable<EntryOfTree> elementaryset = ns.Except(ps).ToList();
            for (var i = 0; i < elementaryset.Count();i ++)
            {
                EntryOfTree et = elementaryset.ElementAt(i);

                var enume = pwin.Where(x => x.RootExecName == et.Parent.RootExecName);
                if (enume.Any())
                {
                    // A parent added whole by an earlier entry already holds this child.
                    if (enume.First() != et.Parent)
                        enume.First().WinChildEntry.Add(et.Child); // we dare not direct add to "parent"
                }
                else
                    oldsource.Add(et.Parent);
            }

            // The new entries of those shown, so each shown row takes its new copy.
            IEnumerable<EntryOfTree> common = ns.Intersect(ps).ToList();
            {
                for (var i = 0; i < common.Count(); i++)
                {
                    EntryOfTree et = common.ElementAt(i);

                    // Intersect yields elements of its first sequence, so et.Child is the
                    // newsource copy, and it replaces the shown child with the same title.
                    var parentReal = oldsource.First(x => x.RootExecName == et.Parent.RootExecName);

                    FocusedWindowInfo childExists = parentReal.WinChildEntry.First(x => x.Title == et.Child.Title);
                    // Assigning by index raises a replace notification and keeps the row at its
                    // position.
                    parentReal.WinChildEntry[parentReal.WinChildEntry.IndexOf(childExists)] = et.Child;
                }
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            var view = new FilteringSetupWin();
            view.ShowDialog();
        }

        private void MinimizeButtonClick(object sender, RoutedEventArgs e)
        {
            // Only minimises the window; the tree stays bound and the sort timer keeps running.
            WindowState = WindowState.Minimized;
        }

        private void ClosingButtonClick(object sender, RoutedEventArgs e)
        {
            // Hides rather than closes, so the same window instance and its bound data can be
            // shown again.
            Visibility = Visibility.Hidden;
        }

        private void MenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Shows the executable name for an executable node; for any other selection it does
            // nothing.
            var o = TreeSlacker.SelectedItem as TreeSpewData;
            if (o != null)
                MessageBox.Show("rule on:" + o.RootExecName);
        }

        private void buttonlogview_Click_1(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
