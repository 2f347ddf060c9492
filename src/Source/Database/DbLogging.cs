using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MiniPomo.Properties;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.Database
{
    /// <summary>
    /// The program's database: the code-first model of DbModelContainer and the reads and writes
    /// its windows and loggers call.
    /// </summary>
    public class DbLogging : DbModelContainer
    {
        public DbLogging(string connectionString) : base(connectionString)
        {
        }

        #region Spew sessions

        /// <summary>
        /// Cuts the span from begin to end at each midnight. Each part carries its share of the
        /// whole span, so a session of 23:00..01:00 gives two parts of ratio 0.5.
        /// </summary>
        public static List<RatioDay> SplitByDay(DateTime begin, DateTime end)
        {
            var parts = new List<RatioDay>();
            var total = (end - begin).TotalSeconds;
            var partBegin = begin;
            while (true)
            {
                var partEnd = partBegin.Date.AddDays(1);
                if (partEnd >= end)
                    partEnd = end;
                parts.Add(new RatioDay(total > 0 ? (partEnd - partBegin).TotalSeconds / total : 1, partBegin, partEnd));
                if (partEnd == end)
                    break;
                partBegin = partEnd;
            }
            if (parts.Count > 1)
                Evilog.L(Resources.resDbLogging_cs4_WE_ARE_CROSSING_TWO_DAY_);
            return parts;
        }

        /// <summary>
        /// Stores the focus tree gathered since sessionStart as the day's session, replacing what
        /// an earlier call stored for the same session. A session that crosses midnight is split
        /// between the days by ratio; firstSessionOnly keeps it all on the first day.
        /// </summary>
        public void AddSpewEntry(DateTime sessionStart, IEnumerable<TreeWinInfo> tree, bool firstSessionOnly = false)
        {
            var endingTime = DateTime.Now;
            var parts = firstSessionOnly
                ? new List<RatioDay> { new RatioDay(1, sessionStart, sessionStart.Date.AddDays(1)) }
                : SplitByDay(sessionStart, endingTime);
            var trees = tree.ToList();
            foreach (var part in parts)
            {
                var session = GetSpewSession(part.DayBegin);
                session.EndingTime = part.DayEnd;
                foreach (var old in session.ExecutableNames.ToList())
                {
                    TitleWindows.RemoveRange(old.TitleWindows.ToList());
                    ExecutableNames.Remove(old);
                }
                foreach (var exe in trees)
                {
                    var name = new ExecutableName { ExecName = exe.RootExecName, TotalOnFocus = (int)(exe.TotalFocusTime * part.Ratio) };
                    foreach (var win in exe.WinChildEntry)
                    {
                        name.TitleWindows.Add(new TitleWindow
                        {
                            TitleWin = win.Title,
                            InFocus = (int)(win.FocusedTimeInSecond * part.Ratio),
                            OnMonitor = (int)(win.TotalMonitoringInSeconds * part.Ratio)
                        });
                    }
                    session.ExecutableNames.Add(name);
                }
            }
            SaveChanges();
        }

        private SpewSession GetSpewSession(DateTime start)
        {
            var session = SpewSessions.FirstOrDefault(s => s.StartingTime == start);
            if (session != null)
                return session;
            var day = start.Date;
            var entry = SpewEntries.FirstOrDefault(e => e.TheDay == day);
            if (entry == null)
            {
                entry = new SpewEntry { TheDay = day };
                SpewEntries.Add(entry);
            }
            session = new SpewSession { StartingTime = start, EndingTime = start };
            entry.SpewSessions.Add(session);
            return session;
        }

        public IEnumerable<ProcessTimeLog> TodayTopSpewer()
        {
            var today = DateTime.Now.Date;
            return TopSpewers(ExecutableNames.Where(e => e.SpewSession.SpewEntry.TheDay == today).ToList());
        }

        /// <summary>
        /// Focus time per program over the given rows, longest first.
        /// </summary>
        public static List<ProcessTimeLog> TopSpewers(IEnumerable<ExecutableName> names)
        {
            return names.GroupBy(e => e.ExecName)
                .Select(g => new ProcessTimeLog { ExecName = g.Key, FocusTime = TimeSpan.FromSeconds(g.Sum(e => e.TotalOnFocus)) })
                .OrderByDescending(p => p.FocusTime)
                .ToList();
        }

        /// <summary>
        /// The focus tree of the sessions that start between from and to, one entry per program
        /// with one child per window title. db is the context to read; null opens one.
        /// </summary>
        public static List<TreeSpewData> CreateStat(DateTime from, DateTime to, Progressor progress, DbLogging db)
        {
            List<ExecutableName> names;
            using (var own = db == null ? new DbLogging(UserStuff.EntityConnectionStringBuilder()) : null)
            {
                var context = db ?? own;
                names = context.ExecutableNames.Include("TitleWindows")
                    .Where(e => e.SpewSession.StartingTime >= from && e.SpewSession.StartingTime < to).ToList();
            }
            var stat = names.GroupBy(e => e.ExecName).Select(g => new TreeSpewData
            {
                RootExecName = g.Key,
                StartTime = from,
                EndTime = to,
                WinChildEntry = new ObservableCollection<FocusedWindowInfo>(g.SelectMany(e => e.TitleWindows)
                    .GroupBy(t => t.TitleWin)
                    .Select(t => new FocusedWindowInfo
                    {
                        Title = t.Key,
                        ProcessName = g.Key,
                        FocusedTimeInSecond = t.Sum(w => w.InFocus),
                        TotalMonitoringInSeconds = t.Sum(w => w.OnMonitor)
                    }))
            }).ToList();
            if (progress != null)
                progress.Bump();
            return stat;
        }

        public void DeleteSpewDb()
        {
            TitleWindows.RemoveRange(TitleWindows);
            ExecutableNames.RemoveRange(ExecutableNames);
            SpewSessions.RemoveRange(SpewSessions);
            SpewEntries.RemoveRange(SpewEntries);
        }

        #endregion

        #region Scores

        public void AddScore(ulong score, DateTime at)
        {
            HourlyScores.Add(new HourlyScore { Score = (long)score, ScoreDate = at });
            SaveChanges();
        }

        /// <summary>
        /// The stored top scores, created empty on first use. HighScore changes it in place and
        /// SaveChanges stores it.
        /// </summary>
        public TopScore GetTopScore()
        {
            var top = TopScores.FirstOrDefault();
            if (top == null)
            {
                top = new TopScore();
                TopScores.Add(top);
            }
            return top;
        }

        public double WholeScore()
        {
            return ScoreByDay(HourlyScores.ToList()).Sum(d => (double)d.Score);
        }

        public IEnumerable<DayAndScore> WeeklyScore()
        {
            var from = DateTime.Now.Date.AddDays(-6);
            return ScoreByDay(HourlyScores.Where(h => h.ScoreDate >= from).ToList());
        }

        /// <summary>
        /// Each hourly entry holds the running score, so a day scores its highest entry. Distance
        /// is the change from the day before it in the list.
        /// </summary>
        public static List<DayAndScore> ScoreByDay(IEnumerable<HourlyScore> scores)
        {
            var days = scores.GroupBy(h => h.ScoreDate.Date).OrderBy(g => g.Key)
                .Select(g => new DayAndScore { Day = g.Key, Score = g.Max(h => h.Score) }).ToList();
            for (var i = 1; i < days.Count; i++)
                days[i].Distance = days[i].Score - days[i - 1].Score;
            return days;
        }

        public void DeleteHourlyScoreDb()
        {
            HourlyScores.RemoveRange(HourlyScores);
        }

        #endregion

        #region Task log

        /// <summary>
        /// Files the event under the TaskLog of its day.
        /// </summary>
        public void AddTaskLogEvent(TaskLogEvent e)
        {
            var day = e.Date.Date;
            var log = TaskLogs.FirstOrDefault(t => t.TheDay == day);
            if (log == null)
            {
                log = new TaskLog { TheDay = day };
                TaskLogs.Add(log);
            }
            log.TaskLogEvents.Add(e);
            SaveChanges();
        }

        public IEnumerable<IEnumerable<TaskLogEvent>> GetTaskLogEvent(DateTime from, DateTime to)
        {
            var first = from.Date;
            var last = to.Date.AddDays(1);
            return TaskLogEvents.Where(e => e.Date >= first && e.Date < last).OrderBy(e => e.Date).ToList()
                .GroupBy(e => e.Date.Date).Select(g => g.ToList()).ToList();
        }

        public void DeleteTasklogDb()
        {
            TaskLogEvents.RemoveRange(TaskLogEvents);
            TaskLogs.RemoveRange(TaskLogs);
        }

        #endregion

        #region Timeline and statistics

        public List<TimeEvent> GetTimeEntries(DateTime from, DateTime to)
        {
            return TimeEvents.Where(t => t.StartDate >= from && t.StartDate < to).OrderBy(t => t.StartDate).ToList();
        }

        public void AddTimeEvents(IEnumerable<TimeEvent> events)
        {
            TimeEvents.AddRange(events);
            SaveChanges();
        }

        public IEnumerable<StatPoint> GetStatPoints(DateTime from, DateTime to)
        {
            return StatPoints.Where(p => p.Time >= from && p.Time < to).OrderBy(p => p.Time).ToList();
        }

        public void AddRangeOfPoint(List<Tuple<DateTime, int, double>> points)
        {
            StatPoints.AddRange(points.Select(p => new StatPoint { Time = p.Item1, Type = p.Item2, Value = p.Item3 }));
            SaveChanges();
        }

        #endregion

        #region Icons

        public void LoopIcons(Action<ExeIcon> each)
        {
            foreach (var icon in ExeIcons.ToList())
                each(icon);
        }

        public IEnumerable<ExeIcon> GetIconByName(string exeName)
        {
            return ExeIcons.Where(i => i.ExeName == exeName).ToList();
        }

        public void AddExeIcons(ExeIcon icon)
        {
            ExeIcons.Add(icon);
        }

        #endregion
    }
}
