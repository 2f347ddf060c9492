using System;
using System.Windows;
using MiniPomo.Source.Win32Api;
using MiniPomo.Source.WindowsXaml;

namespace MiniPomo.Source.UtilsAndLog
{
    /// <summary>
    /// Receives the input ratios of each UserAwayAndSoundWatcher poll (FocusEv.EvKeyRatio, then
    /// FocusEv.EvMouseRatio) and hands them, with the program switches counted since the last
    /// poll, to the live statistics.
    /// </summary>
    public static class FocusAlarm
    {
        private static double _keyRatio;

        public static void EvKeyRatio(double ratio)
        {
            _keyRatio = ratio;
        }

        /// <summary>
        /// AddDataPoints changes bound series and draws markers, so it runs on the UI thread.
        /// </summary>
        public static void EvMouseRatio(double ratio)
        {
            var keyRatio = _keyRatio;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                LiveView.AddDataPoints(DateTime.Now, NativeHandlerForWindows.TakeAppSwitches(), keyRatio, ratio, KeyboardMouseRatio(keyRatio, ratio))));
        }

        /// <summary>
        /// Keyboard share over mouse share; 0 when the mouse was idle.
        /// </summary>
        public static double KeyboardMouseRatio(double keyRatio, double mouseRatio)
        {
            return mouseRatio > 0 ? keyRatio / mouseRatio : 0;
        }
    }
}
