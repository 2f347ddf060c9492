using System;
using System.Diagnostics;

namespace MiniPomo.Source.UtilsAndLog
{
    /// <summary>
    /// The share of time since it was created that was spent in work periods: Resume starts a work
    /// period and Pause ends it.
    /// </summary>
    public class WorkChronoRatio
    {
        private readonly Stopwatch _total = Stopwatch.StartNew();
        private readonly Stopwatch _work = new Stopwatch();

        public void Pause()
        {
            _work.Stop();
        }

        public void Resume()
        {
            _work.Start();
        }

        public double WorkRatio
        {
            get
            {
                var total = _total.Elapsed.TotalSeconds;
                return total > 0 ? Math.Min(1, _work.Elapsed.TotalSeconds / total) : 0;
            }
        }
    }
}
