using System;

namespace MiniPomo.Source.UtilsAndLog
{
    public class ProgressBumpArgs : EventArgs
    {
        /// <summary>Done steps over Total, from 0 to 1.</summary>
        public double Progress;

        public ProgressBumpArgs(double progress)
        {
            Progress = progress;
        }
    }

    /// <summary>
    /// Counts the steps of a long job and reports the share done on each step.
    /// </summary>
    public class Progressor
    {
        private int _done;

        public event EventHandler<ProgressBumpArgs> ProgressBumpChanged;

        public Progressor(int totalSteps)
        {
            Total = totalSteps;
        }

        /// <summary>Setting a new total starts the count again.</summary>
        public int Total
        {
            get { return _total; }
            set
            {
                _total = value;
                _done = 0;
            }
        }
        private int _total;

        public void Bump()
        {
            _done++;
            var handler = ProgressBumpChanged;
            if (handler != null)
                handler(this, new ProgressBumpArgs(_total > 0 ? Math.Min(1.0, (double)_done / _total) : 1.0));
        }
    }
}
