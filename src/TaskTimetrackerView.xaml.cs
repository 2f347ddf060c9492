using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using MiniPomo.Source.WindowsXaml;

namespace MiniPomo
{
    /// <summary>
    /// Interaction logic for TaskTimetrackerView.xaml
    /// </summary>
    public partial class TimetrackerView 
    {
        private static TimeLineView _timeline;
        private static LiveView _liveView;

        /// <summary>Keyboard and mouse events since UserAwayAndSoundWatcher last read them.</summary>
        public static int KeyPressed { get; set; }
        public static int MouseMoved { get; set; }

        public TimetrackerView()
        {
            InitializeComponent();
            // Both windows start hidden and are fed from the start; the buttons show them.
            _timeline = new TimeLineView { RefreshInterval = 2 };
            _liveView = new LiveView();
            _keyboardHook = HookProc(() => KeyPressed++);
            _mouseHook = HookProc(() => MouseMoved++);
            SetWindowsHookEx(WhKeyboardLl, _keyboardHook, GetModuleHandle(null), 0);
            SetWindowsHookEx(WhMouseLl, _mouseHook, GetModuleHandle(null), 0);
        }

        public static bool IsTimelineVisible()
        {
            return _timeline.Visibility == Visibility.Visible;
        }

        public static void ShowTimeline()
        {
            _timeline.Visibility = Visibility.Visible;
        }

        private void ButtonTimeline(object sender, RoutedEventArgs e)
        {
            ShowTimeline();
        }

        private void ButtonLiveView(object sender, RoutedEventArgs e)
        {
            _liveView.Visibility = Visibility.Visible;
        }

        #region Input counting (low-level keyboard and mouse hooks)

        private const int WhKeyboardLl = 13;
        private const int WhMouseLl = 14;
        private delegate IntPtr LowLevelProc(int nCode, IntPtr wParam, IntPtr lParam);
        // Kept in fields so the collector doesn't free the delegates Windows calls.
        private readonly LowLevelProc _keyboardHook;
        private readonly LowLevelProc _mouseHook;

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, LowLevelProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        private static LowLevelProc HookProc(Action count)
        {
            return (nCode, wParam, lParam) =>
            {
                if (nCode >= 0)
                    count();
                return CallNextHookEx(IntPtr.Zero, nCode, wParam, lParam);
            };
        }

        #endregion

        /// <summary>
        /// Replaces the list source each time; called on the UI thread.
        /// </summary>
        public void UpdateData( IEnumerable<ProcessTimeLog> cpList)
        {
            listBoxSpew.ItemsSource = cpList;
        }

        
    }
}
