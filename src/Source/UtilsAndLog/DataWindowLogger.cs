/*
 * Accumulates elapsed seconds since the time recorded by Start or set through LastReadTime.
 * TimeInBetween does not move _lastReadTime, so with Start at 10:00:00, calls at 10:00:45 and
 * 10:01:00 add 45 and then 60.
 */
using System;

namespace MiniPomo.Source.UtilsAndLog
{
    public class DataWindowLogger
    {
        private DateTime _lastReadTime;
        public int FocusTimeSinceLastUpdate { get; set; }
        public int TotalMonitoringTime { get; set; }

        public DateTime LastReadTime
        {
            get { return _lastReadTime; }
            set { _lastReadTime = value; }
        }

        public void Start()
        {
            _lastReadTime = DateTime.Now;
        }

        public void AddFocusTime()
        {
        }

        public void TimeInBetween()
        {
            var ts = DateTime.Now.Subtract(_lastReadTime);
            // The cast truncates fractional seconds, so 45.9 elapsed seconds add 45.
            TotalMonitoringTime += (int)ts.TotalSeconds;
        }
    }
}
