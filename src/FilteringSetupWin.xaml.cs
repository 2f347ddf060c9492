/*
 * Runs the window where filters are added, removed and saved, and where the config lock and
 * start-at-boot options are toggled. Each filter has an executable name, a title pattern and two
 * time values. Both constructors call Init, which loads the config, binds the grid and wires the
 * change handler. The second constructor also appends a filter for a given executable. List edits
 * are saved as they happen unless the manager reports a lock, while Apply always saves and then
 * closes.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Controls;
using System.Windows.Input;

namespace MiniPomo
{
    public partial class FilteringSetupWin
    {
        /// <summary>
        /// True while a constructor runs, so filters added during setup do not trigger a save
        /// through TheSpewFilterListCollectionChanged.
        /// </summary>
        private bool _initload;

        public FilteringSetupWin()
        {
            _initload = true;
            Init();
            _initload = false;
        }

        private readonly object _locker = new object();

        private SpewConfig _spewlist;

        /// <summary>
        /// Only the reference read and write happen under _locker; calls on FilterList itself run
        /// outside the lock.
        /// </summary>
        public SpewConfig TheSpewConfig
        {
            get
            {
                try
                {
                    System.Threading.Monitor.Enter(_locker);
                    return _spewlist;
                }
                finally
                {
                    System.Threading.Monitor.Exit(_locker);
                }
            }
            set
            {
                try {
                    System.Threading.Monitor.Enter(_locker);
                    _spewlist = value;
                }
                finally
                {
                    System.Threading.Monitor.Exit(_locker);
                }
            }
        }

        public void Init()
        {
            InitializeComponent();
            // The config must be loaded before subscribing and binding, because the handler and
            // both bindings attach to this instance's FilterList. Replacing TheSpewConfig later
            // would leave them on the old list.
            TheSpewConfig = SpewManager.LoadSpewXml();
            TheSpewConfig.FilterList.CollectionChanged += TheSpewFilterListCollectionChanged;
            LockConfigTextBox.DataContext = TheSpewConfig;
            DataGridSetup.ItemsSource = TheSpewConfig.FilterList;
            DataGridSetup.SelectionChanged += (obj, ev) => EnableAllField();

            MouseLeftButtonDown += (obj, ev) => DragMove();
            // When the manager reports a lock, the lock text box, lock checkbox, and add and
            // delete buttons start disabled; nothing in this window enables them again.
            LockConfigTextBox.IsEnabled = !SpewManager.IsLocked;
            CheckButtonConfig.IsEnabled = !SpewManager.IsLocked;
            ButtonAddEdit.IsEnabled = !SpewManager.IsLocked;
            ButtonDelete.IsEnabled = !SpewManager.IsLocked;
            CheckButtonAtBoot.IsChecked = UserStuff.IsEnabledAtBoot;
            RunAsStartup.Visibility = UserStuff.IsViProcessHere
                                          ? System.Windows.Visibility.Visible
                                          : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the window with a filter for rmenuexe already added and selected; a null str
        /// becomes the title pattern ".*".
        /// </summary>
        public FilteringSetupWin(string rmenuexe, string str)
        {
            _initload = true;
            Init();
            EnableAllField();
            // Add current process for restriction.
            var tmp = new SpewFilter
                          {
                              ExecutableName = rmenuexe,
                              AllowedTime = 3600,
                              CycleTimeLimit = 43200,
                              Title = str ?? ".*",
                          };
            // _initload is still true here, so this add is not saved by the change handler. It is
            // written by Apply, or by a later add or delete, which saves the whole config.
            TheSpewConfig.FilterList.Add(tmp);
            DataGridSetup.SelectedIndex = TheSpewConfig.FilterList.Count - 1;
            _initload = false;
        }

        private void TheSpewFilterListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_initload)
                return;
            // Saves the entire config after each add or remove, skipped while the manager is
            // locked.
            if (!SpewManager.IsLocked)
                SpewManager.SaveSpewXml(TheSpewConfig); 
        }

        /// <summary>
        /// Remove all lock
        /// </summary>
        private void EnableAllField()
        {
            // Only enables the edit fields; under a lock they stay as they are, and nothing here
            // disables them.
            if (!SpewManager.IsLocked)
            {
                txtTips.Visibility = System.Windows.Visibility.Visible;
                TxtExename.IsEnabled = true;
                TxtTitle.IsEnabled = true;
                TxtAllowedSpan.IsEnabled = true;
                TxtTimeFilterScale.IsEnabled = true;
            }
        }

        /// <summary>
        /// Add new filter 
        /// </summary>
        private void ButtonClickAddRow(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableAllField();
            var tmp = new SpewFilter
            {
                ExecutableName = "iexplore",
                AllowedTime = 300,
                CycleTimeLimit = 3600,
                Title = "youtube",
            };
            TheSpewConfig.FilterList.Add(tmp);
            // Selects the new last row so its fields are ready to edit.
            DataGridSetup.SelectedIndex = TheSpewConfig.FilterList.Count-1;
        }

        /// <summary>
        /// Delete Filter
        /// </summary>
        private void ButtonClickDeleteRow(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableAllField();
            var tmp = DataGridSetup.SelectedItem as SpewFilter;
            // No selection, or an item that is not a SpewFilter, leaves the list unchanged.
            if (tmp != null) TheSpewConfig.FilterList.Remove(tmp);
        }

        private void ButtonClickApply(object sender, System.Windows.RoutedEventArgs e)
        {
            // A null IsChecked leaves the text box as it is.
            if (CheckButtonConfig.IsChecked != null)
            {
                if (CheckButtonConfig.IsChecked.Value == true)
                    LockConfigTextBox.IsEnabled = true;
                else
                    LockConfigTextBox.IsEnabled = false;
            }
            // Unlike the change handler, this save does not check SpewManager.IsLocked.
            SpewManager.SaveSpewXml(TheSpewConfig);
            Close();
        }

        #region Help

        private void ExecutableOnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            msgHelp.Text = "ImgType in the name of the application you want to restrict. e.g: chrome, iexplorer, vlc, wmplayer, firefox";
        }

        private void TitleOnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            msgHelp.Text = "[OPTIONAL] ImgType in the windows title you want to restrict. e.g: Enter \"youtube\" to control your activity on this website.";
        }

        private void TimeFocusOnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            msgHelp.Text = "The timespan you allow to yourself, before restriction. Use the format HH:MM:SS. ex: \"00:30:00\"  for 00hours 30minutes and 00secondes";
        }

        private void CycleLenOnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            msgHelp.Text = "The timespan before your restriction reset. e.g: for a reset of restriction each 2 hours, type in \"02:00:00\".";
        }

        private void HelpDefault(object sender, System.Windows.Input.MouseEventArgs e)
        {
            msgHelp.Text = "Configure how you want to control your application's restriction. It keep you focus when you need to work.";
        }
        #endregion help

        /// <summary>
        /// Lock config file
        /// </summary>
        private void CheckButtonConfig_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Changes only the in-memory Locked flag; it reaches disk on the next save, such as
            // Apply or a list change.
            if (CheckButtonConfig.IsChecked != null)
            {
                if (CheckButtonConfig.IsChecked.Value) 
                {
                    LockConfigTextBox.IsEnabled = true;
                    TheSpewConfig.Locked = true;
                }
                else
                {
                    LockConfigTextBox.IsEnabled = false;
                    TheSpewConfig.Locked = false;
                }
            }
        }

        private void CheckButtonAtBootOnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (CheckButtonAtBoot.IsChecked != null)
            {
                if (CheckButtonAtBoot.IsChecked.Value) UserStuff.EnableBoot();
                else UserStuff.DeleteBoot();
            }
            // Re-reads the real boot setting so the checkbox shows the outcome even if enabling or
            // deleting did not take effect.
            CheckButtonAtBoot.IsChecked = UserStuff.IsEnabledAtBoot;
        }
    }
}
