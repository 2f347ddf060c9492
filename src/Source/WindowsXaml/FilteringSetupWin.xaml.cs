/*
 * Backs the window for editing per-program restriction rules. It loads the config, binds the
 * filter list to the grid and the config to the lock box, and saves the config to XML on each list
 * change unless SpewManager reports it locked. While locked, the editing controls start disabled.
 * The constructors hold _initload true around setup so the change handler skips changes made then.
 * Apply saves and closes, and the boot checkbox is reset from the real boot state after each
 * click.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.DataStructure;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Logique d'interaction pour FilteringSetupWin.xaml
    /// </summary>
    public partial class FilteringSetupWin : System.Windows.Window
    {
        /// <summary>
        /// _locker guards only the TheSpewConfig reference; the filter list is guarded by the
        /// config's LockFilterList.
        /// </summary>
        private readonly object _locker = new object();
        private SpewConfig _spewlist;
        /// <summary>
        /// True only while a constructor runs, so TheSpewFilterListCollectionChanged ignores
        /// changes made during setup.
        /// </summary>
        private Boolean _initload; 

        public SpewConfig TheSpewConfig
        {
            get
            {
                lock (_locker)
                {
                    return _spewlist;
                }
            }
            set
            {
                lock (_locker)
                {
                    _spewlist = value;
                }
            }
        }

        public FilteringSetupWin()
        {
            _initload = true;
            Init();
            _initload = false;
        }

        public void Init()
        {
            InitializeComponent();
            TheSpewConfig = SpewManager.LoadSpewXml();
            // The list lock is held while the change handler is attached and the grid is bound to
            // the list.
            lock (TheSpewConfig.LockFilterList)
            {
                TheSpewConfig.FilterList.CollectionChanged += TheSpewFilterListCollectionChanged;
                LockConfigTextBox.DataContext = TheSpewConfig;
                DataGridSetup.ItemsSource = TheSpewConfig.FilterList;
                DataGridSetup.SelectionChanged += (obj, ev) => EnableAllField();
                MouseLeftButtonDown += (obj,ev)=> DragMove();
                // Each editing control follows SpewManager.IsLocked here; EnableAllField can
                // enable some later, but only when unlocked.
                LockConfigTextBox.IsEnabled = !SpewManager.IsLocked;
                CheckButtonConfig.IsEnabled = !SpewManager.IsLocked;
                ButtonAddEdit.IsEnabled = !SpewManager.IsLocked;
                ButtonDelete.IsEnabled = !SpewManager.IsLocked;
                CheckBoxAllow.IsEnabled = !SpewManager.IsLocked;
                CheckButtonAtBoot.IsChecked = UserStuff.IsEnabledAtBoot;
                // The run-at-startup option is shown only when UserStuff.IsViProcessHere is true.
                RunAsStartup.Visibility = UserStuff.IsViProcessHere ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Opens the window with a new rule for the given program already added and selected. The
        /// picked names are literal text, so they are stored escaped as patterns; a null title
        /// becomes ".*", which matches any title.
        /// </summary>
        public FilteringSetupWin(string exeName, string title)
        {
            // The new rule is added while _initload is still true, so it is not saved until the
            // list changes again or Apply is clicked.
            _initload = true;
            Init();
            lock (TheSpewConfig.LockFilterList)
            {
                // For the rule below, Regex.Escape turns e.g. "notepad++" into "notepad\+\+", so
                // each plus matches literally.
                EnableAllField();
                // Times are in seconds: one hour allowed within a 12-hour cycle.
                var filter = new SpewFilter { ExecutableName = Regex.Escape(exeName), AllowedTime = SpewFilter.PerHour, CycleTimeLimit = SpewFilter.PerHalfDay, Title = title == null ? ".*" : Regex.Escape(title)};
                TheSpewConfig.FilterList.Add(filter);
                DataGridSetup.SelectedIndex = TheSpewConfig.FilterList.Count - 1;
            }
            _initload = false;
        }

        void TheSpewFilterListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Changes during construction are skipped; after that each change rewrites the XML
            // unless the manager reports the config locked.
            if (_initload) return;
            if (SpewManager.IsLocked==false)
            {
                SpewManager.SaveSpewXml(TheSpewConfig);
            }
        }

        /// <summary>
        /// Only enables controls and shows the tips, never disables them, so once called the fields
        /// stay enabled for this window.
        /// </summary>
        void EnableAllField()
        {
            if (SpewManager.IsLocked == false)
            {
                txtTips.Visibility = Visibility.Visible;
                TxtExename.IsEnabled = true;
                TxtTitle.IsEnabled = true;
                TxtAllowedSpan.IsEnabled = true;
                TxtTimeFilterScale.IsEnabled = true;
                CheckBoxAllow.IsEnabled = true;
            }
        }

        void ButtonClickAddRow(object sender, RoutedEventArgs e)
        {
            EnableAllField();
            // Default rule of 300 s allowed per one-hour cycle, so 5 minutes per hour.
            var filter = new SpewFilter { ExecutableName = "iexplore", AllowedTime = 300, CycleTimeLimit = SpewFilter.PerHour, Title = "youtube" };
            // This add comes after _initload is cleared, so the change handler saves the config at
            // once when unlocked, and the new row is then selected.
            lock (TheSpewConfig.LockFilterList)
            {
                TheSpewConfig.FilterList.Add(filter);
                DataGridSetup.SelectedIndex = TheSpewConfig.FilterList.Count - 1;
            }
        }

        void ButtonClickDeleteRow(object sender, RoutedEventArgs e)
        {
            EnableAllField();
            // The cast gives null when nothing is selected or the item is not a SpewFilter, and
            // then nothing is removed.
            var item = DataGridSetup.SelectedItem as SpewFilter;
            if (item != null)
            {
                lock (TheSpewConfig.LockFilterList)
                {
                    TheSpewConfig.FilterList.Remove(item);
                }
            }
        }

        /// <summary>
        /// Saves whatever the lock state is, then closes the window. With the lock box ticked, the
        /// config is locked again from now, so the lock runs for the span typed.
        /// </summary>
        void ButtonClickApply(object sender, RoutedEventArgs e)
        {
            // A null IsChecked skips the lock branch; the save below runs in every case.
            if (CheckButtonConfig.IsChecked != null)
            {
                if (CheckButtonConfig.IsChecked.Value)
                {
                    LockConfigTextBox.IsEnabled = true;
                    TheSpewConfig.Locked = true;
                }
                else
                {
                    // Unticked leaves TheSpewConfig.Locked unchanged here; only
                    // CheckButtonConfig_OnClick sets it back to false.
                    LockConfigTextBox.IsEnabled = false;
                }
            } 
            SpewManager.SaveSpewXml(TheSpewConfig);
            Close();
        }

        /// <summary>
        /// Each hover handler replaces the text of msgHelp, and HelpDefault puts back the general
        /// help text.
        /// </summary>
        void ExecutableOnMouseEnter(object sender, MouseEventArgs e)
        {
            msgHelp.Text = "ImgType in the name of the application you want to restrict. e.g: chrome, iexplorer, vlc, wmplayer, firefox";
        }

        void TitleOnMouseEnter(object sender, MouseEventArgs e)
        {
            msgHelp.Text = "[OPTIONAL] ImgType in the windows title you want to restrict. e.g: Enter \"youtube\" to control your activity on this website.";
        }

        private void TimeFocusOnMouseEnter(object sender, MouseEventArgs e)
        {
            // The hint asks for HH:MM:SS text, so "00:30:00" means 30 minutes.
            msgHelp.Text = "The timespan you allow to yourself, before restriction. Use the format HH:MM:SS. ex: \"00:30:00\"  for 00hours 30minutes and 00secondes";
        }

        private void CycleLenOnMouseEnter(object sender, MouseEventArgs e)
        {
            msgHelp.Text = "The timespan before your restriction reset. e.g: for a reset of restriction each 2 hours, type in \"02:00:00\".";
        }

        void HelpDefault(object sender, MouseEventArgs e)
        {
            msgHelp.Text = "Configure how you want to control your application's restriction. It keep you focus when you need to work.";
        }

        /// <summary>
        /// Ticking sets Locked on the in-memory config at once and unticking clears it, but nothing
        /// is written until Apply.
        /// </summary>
        private void CheckButtonConfig_OnClick(object sender, RoutedEventArgs e)
        {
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

        private void CheckButtonAtBootOnClick(object sender, RoutedEventArgs e)
        {
            if (CheckButtonAtBoot.IsChecked != null)
            {
                if (CheckButtonAtBoot.IsChecked.Value)
                {
                    UserStuff.EnableBoot();
                }
                else
                {
                    UserStuff.DeleteBoot();
                }
            }
            // Rereads the boot state, so the box shows the outcome even if EnableBoot or
            // DeleteBoot did not change it.
            CheckButtonAtBoot.IsChecked = UserStuff.IsEnabledAtBoot;
        }
    }
}
