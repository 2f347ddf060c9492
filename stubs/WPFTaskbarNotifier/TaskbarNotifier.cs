// Stand-in for WPFTaskbarNotifier.dll (a popup window shown near the taskbar), which no package
// registry serves: it stays hidden after Show(); Notify() opens the window, keeps it open for
// StayOpenMilliseconds after an OpeningMilliseconds opening, then hides it.
using System;
using System.Windows;
using System.Windows.Threading;

namespace WPFTaskbarNotifier
{
    public class TaskbarNotifier : Window
    {
        private readonly DispatcherTimer _timer = new DispatcherTimer();

        public int OpeningMilliseconds { get; set; }
        public int StayOpenMilliseconds { get; set; }

        public TaskbarNotifier()
        {
            _timer.Tick += (sender, args) => { _timer.Stop(); Hide(); };
        }

        public new void Show()
        {
        }

        public void Notify()
        {
            _timer.Stop();
            base.Show();
            _timer.Interval = TimeSpan.FromMilliseconds(OpeningMilliseconds + StayOpenMilliseconds);
            _timer.Start();
        }
    }
}
