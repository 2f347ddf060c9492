using System;
using System.Threading;
using MiniPomo.Properties;

namespace MiniPomo.Source.UtilsAndLog
{
    /// <summary>
    /// Checks at fixed hours of the working day that enough pomodoros were finished since the
    /// start of the day, and raises DailySlackChanged when the user is behind.
    /// </summary>
    public class AntiDaySlack
    {
        /// <summary>The hours of the day at which the count is checked.</summary>
        public static readonly int[] CheckPointHours = { 10, 12, 14, 16, 18 };
        /// <summary>Pomodoros expected by each checkpoint, counted from DayStartHour.</summary>
        public const double PomoPerHour = 1;
        public const int DayStartHour = 9;
        public const int PollMilliseconds = 60 * 1000;

        private int _pomoDone;
        private DateTime _day = DateTime.Now.Date;
        private int _lastCheckPoint = -1;

        public event EventHandler DailySlackChanged;

        public void PomoDone()
        {
            Interlocked.Increment(ref _pomoDone);
        }

        /// <summary>
        /// Never returns, so it runs on its own worker.
        /// </summary>
        public void StartMonitoring()
        {
            while (true)
            {
                CheckPoint(DateTime.Now);
                Thread.Sleep(PollMilliseconds);
            }
        }

        /// <summary>
        /// Looks at the latest checkpoint passed at now, once per checkpoint: when fewer pomodoros
        /// were done today than expected by then, raises DailySlackChanged and returns true.
        /// </summary>
        public bool CheckPoint(DateTime now)
        {
            if (now.Date != _day)
            {
                _day = now.Date;
                _pomoDone = 0;
                _lastCheckPoint = -1;
            }
            var passed = Array.FindLastIndex(CheckPointHours, h => now.Hour >= h);
            if (passed < 0 || passed == _lastCheckPoint)
                return false;
            _lastCheckPoint = passed;
            var hour = CheckPointHours[passed];
            Evilog.L(Resources.resAntiDaySlack_cs0_Check_MY_CheckPoint_, Evilog.INFO);
            Evilog.L(string.Format(Resources.resAntiDaySlack_cs2_Checkpoint_Hour_0_Minute_1_DateTime_Now_2_3_, hour, 0, now, _pomoDone), Evilog.INFO);
            if (_pomoDone >= (hour - DayStartHour) * PomoPerHour)
            {
                Evilog.L(Resources.resAntiDaySlack_cs1_User_done_enuff_work_, Evilog.INFO);
                return false;
            }
            Evilog.L(Resources.resAntiDaySlack_cs3_CHECKPOINT_DETECTED_A_TIPPING_POINT_);
            if (DailySlackChanged != null)
                DailySlackChanged(this, EventArgs.Empty);
            return true;
        }
    }
}
