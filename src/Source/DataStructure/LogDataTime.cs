using System;
using System.Collections.Generic;
using System.Linq;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.DataStructure
{
    /// <summary>
    /// One period of the spew log: its programs ranked by focus time, longest first.
    /// </summary>
    public class LogDataTime
    {
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public int DecoupeBy { get; private set; }
        public List<TreeSpewData> Data { get; private set; }

        public LogDataTime(DateTime start, DateTime end, int decoupeBy, IEnumerable<TreeSpewData> stat)
        {
            if (decoupeBy < DateHelper.Daily || decoupeBy > DateHelper.Yearly)
                throw new ArgumentException(Properties.Resources.resDbLogging_cs10_WRONG_DECOUPAGE_BY_VALUE_THIS_MUST_BE_DAILY_WEEKLY_MONTHLY_OR_YEARLY_);
            Start = start;
            End = end;
            DecoupeBy = decoupeBy;
            Data = stat.OrderByDescending(d => d.TotalFocusTime).ToList();
        }

        public int Count
        {
            get { return Data.Count; }
        }

        /// <summary>Focus seconds of all programs in the period.</summary>
        public double TotalTime
        {
            get { return Data.Sum(d => (double)d.TotalFocusTime); }
        }

        /// <summary>
        /// The entry of the same program in this period with its rank, or null.
        /// </summary>
        public Tuple<TreeSpewData, int> Find(TreeSpewData entry)
        {
            var rank = Data.FindIndex(d => d.RootExecName == entry.RootExecName);
            return rank < 0 ? null : new Tuple<TreeSpewData, int>(Data[rank], rank);
        }
    }

    /// <summary>
    /// A program's place in one period against the period before it.
    /// </summary>
    public class InfoPlacement
    {
        public DateTime StartDate { get; set; }
        public DateTime OldDate { get; set; }
        public TreeSpewData SpewData { get; set; }
        public bool NewEntry { get; set; }
        public double PercentUsage { get; set; }
        public double OldPercentUsage { get; set; }
        public double ProgressPrct { get; set; }
        public int RankPos { get; set; }
        public int PlaceWon { get; set; }
    }
}
