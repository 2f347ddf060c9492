/*
 * Builds sample data for a DbLogging store and an Entity Framework connection string for a SQL
 * Server CE database file. FillSampleDB first clears the spew, hourly score and task log stores,
 * then writes 31 days of window monitoring entries and 31 days of hourly scores ending today. The
 * Create* helpers build trees of TreeWinInfo groups holding FocusedWindowInfo entries whose hour
 * counts are turned into seconds through HourToSeconds. The score helpers write ten cumulative
 * hourly scores per day through AddOneDayOfScore. All members take the DbLogging per call, so no
 * state is shared between them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MiniPomo.Source.DataStructure;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using MiniPomo.Source.UtilsAndLog;


namespace MiniPomo.Source.Database
{
    public class SampleDB
    {
        /// <summary>
        /// The argument is not stored, and all helpers are static.
        /// </summary>
        public SampleDB(DbLogging db)
        {
        }
        public static EntityConnectionStringBuilder EntityConnectionStringBuilder()
        {
            
            var provider = Properties.Resources.resSampleDB_cs0_System_Data_SqlServerCe_4_0_;
            var tmpPath = Properties.Resources.resSampleDB_cs1_C_Users_root_Documents_MyDb400_sdf_;
            var sqlBuilder = new SqlConnectionStringBuilder()
            {
                DataSource = tmpPath
            };
            var providerString = sqlBuilder.ToString();
            var entityBuilder = new EntityConnectionStringBuilder
            {
                Provider = provider,
                ProviderConnectionString = providerString,
                Metadata = "res://*/DbModel.csdl|res://*/DbModel.ssdl|res://*/DbModel.msl"
            };
            return entityBuilder;
        }
        public static int HourToSeconds(int hour)
        {
            try
            {
                // Multiplies by 3600, so 2 hours gives 7200 seconds.
                return hour*60*60;
            }
            catch (OverflowException)
            {
                Evilog.L("HourToSeconds Overflow hour:" + hour, Evilog.WARN);
                return 0;
            }
        }
        /// <summary>
        /// Converts both hour counts to seconds, so focushour 1 and monitorhour 2 give 3600 and
        /// 7200.
        /// </summary>
        public static FocusedWindowInfo CreateWindowInfo(string exename, string titlename, int focushour, int monitorhour)
        {
            var winInfo = new FocusedWindowInfo
            {
                Title = titlename,
                ProcessName=exename,
                FocusedTimeInSecond = HourToSeconds(focushour),
                TotalMonitoringInSeconds = HourToSeconds(monitorhour)
            };
            return winInfo;
        }

        /// <summary>
        /// Builds two groups with two windows each, and keywordtitle is appended only to window
        /// titles. Every window gets the same focus and monitoring times.
        /// </summary>
        public static IEnumerable<TreeWinInfo> CreateTreeWinInfo(int monitorhour = 2, int focushour = 1, string keywordtitle = "")
        {
            var ret = new ObservableCollection<TreeWinInfo>();
            var windows1 = new ObservableCollection<FocusedWindowInfo>()
            {
                CreateWindowInfo(Properties.Resources.resSampleDB_cs5_exec1_, Properties.Resources.resSampleDB_cs6_title1_ + keywordtitle, focushour, monitorhour),
                CreateWindowInfo(Properties.Resources.resSampleDB_cs7_exec1_, Properties.Resources.resSampleDB_cs8_title2_ + keywordtitle, focushour, monitorhour)
            };
            ret.Add(new TreeWinInfo(Properties.Resources.resSampleDB_cs9_exec1_, windows1));
            var windows2 = new ObservableCollection<FocusedWindowInfo>()
            {
                CreateWindowInfo(Properties.Resources.resSampleDB_cs10_exec2_, Properties.Resources.resSampleDB_cs11_title1_ + keywordtitle, focushour, monitorhour),
                CreateWindowInfo(Properties.Resources.resSampleDB_cs12_exec2_, Properties.Resources.resSampleDB_cs13_title2_ + keywordtitle, focushour, monitorhour)
            };
            ret.Add(new TreeWinInfo(Properties.Resources.resSampleDB_cs14_exec2_, windows2));
            return ret;
        }
        /// <summary>
        /// Group i, counted from 1, holds numtitlewin windows with i focus hours and 2i monitoring
        /// hours. For num 2 and numtitlewin 2, this gives four windows: two at 3600/7200 seconds
        /// and two at 7200/14400 seconds. A num of 0 or less returns an empty collection.
        /// </summary>
        public static IEnumerable<TreeWinInfo> CreateTreeWinInfoN(int num,int numtitlewin = 2)
        {
            var ret = new ObservableCollection<TreeWinInfo>();
            for (var i = 1; i < num + 1; ++i)
            {
                var windows = new ObservableCollection<FocusedWindowInfo>();
                for (var j = 0; j < numtitlewin; ++j)
                {
                    windows.Add(CreateWindowInfo(Properties.Resources.resSampleDB_cs15_exec__ + i, Properties.Resources.resSampleDB_cs16_title_ + (j + 1), i, 2*i));
                }
                ret.Add(new TreeWinInfo(Properties.Resources.resSampleDB_cs21_exec__ + i, windows));
            }
            return ret;
        }
        /// <summary>
        /// Unlike CreateTreeWinInfo, this appends keywordtitle to process and group names as well
        /// as titles, and the second group gets double the focus and monitoring hours.
        /// </summary>
        public static IEnumerable<TreeWinInfo> CreateTreeWinInfo2(int monitorhour = 2, int focushour = 1, string keywordtitle = "")
        {
            var ret = new ObservableCollection<TreeWinInfo>();
            var windows1 = new ObservableCollection<FocusedWindowInfo>()
            {
                 CreateWindowInfo(Properties.Resources.resSampleDB_cs23_exec1_ + keywordtitle, Properties.Resources.resSampleDB_cs24_title1_ + keywordtitle, focushour, monitorhour),
                 CreateWindowInfo(Properties.Resources.resSampleDB_cs25_exec1_ + keywordtitle, Properties.Resources.resSampleDB_cs26_title2_ + keywordtitle, focushour, monitorhour)
            };
            ret.Add(new TreeWinInfo(Properties.Resources.resSampleDB_cs27_exec1_ + keywordtitle, windows1));
            var windows2 = new ObservableCollection<FocusedWindowInfo>()
            {
                 CreateWindowInfo(Properties.Resources.resSampleDB_cs28_exec2_ + keywordtitle, Properties.Resources.resSampleDB_cs29_title1_ + keywordtitle, focushour*2, monitorhour*2),
                 CreateWindowInfo(Properties.Resources.resSampleDB_cs30_exec2_ + keywordtitle, Properties.Resources.resSampleDB_cs31_title2_ + keywordtitle, focushour*2, monitorhour*2)
            };
            ret.Add(new TreeWinInfo(Properties.Resources.resSampleDB_cs32_exec2_ + keywordtitle, windows2));
            return ret;
        }
        public static void DeleteDb(DbLogging db)
        {
            db.DeleteSpewDb();
            db.DeleteHourlyScoreDb();
            db.DeleteTasklogDb();
            // Commits all three deletions in one save.
            db.SaveChanges();
        }
        /// <summary>
        /// day.Date drops the time of day, so the scores land hourly from 10:00 through 19:00. Each
        /// score adds another 1000*multiplier to the running total: with multiplier 1, it stores
        /// 1000, 2000, up to 10000, and returns the final 10000*multiplier.
        /// </summary>
        public static int AddOneDayOfScore(DbLogging db, DateTime day, int multiplier = 1)
        {
            var tenAm = day.Date;
            tenAm=tenAm.AddHours(10);
            var daysum = 0;
            for (int i = 0; i < 10; ++i)
            {
                daysum += 1000*multiplier;
                db.AddScore((ulong)daysum,tenAm);
                tenAm = tenAm.AddHours(1);
            }
            return daysum;
        }
        /// <summary>
        /// Clears the hourly scores, then fills ten consecutive days starting ten days ago. The
        /// sixth day (i == 5) uses multiplier 10, so the total is 9*10000 + 100000 = 190000.
        /// </summary>
        public static int AddTenDayScore(DbLogging target)
        {
            target.DeleteHourlyScoreDb();
            var now = DateTime.Now;
            var dayDate = now.AddDays(-10);
            var total = 0;
            for (var i = 0; i < 10; ++i)
            {
                int res;
                if(i!=5)
                    res = AddOneDayOfScore(target, dayDate);
                else
                    res = AddOneDayOfScore(target,dayDate,10);
                total += res;
                dayDate = dayDate.AddDays(1);
            }
            return total;
        }
        /// <summary>
        /// Starts six days back, so the default of 7 days ends today. Day i gets multiplier i+1,
        /// and the return value sums the multipliers rather than the scores: 1+2+...+7 = 28.
        /// </summary>
        public static int AddOneWeekOfScore(DbLogging target, int daytoadd=7)
        {
            target.DeleteHourlyScoreDb();
            var now = DateTime.Now;
            var dayDate = now.AddDays(-6);
            var total = 0;
            for (var i = 0; i < daytoadd; ++i)
            {
                AddOneDayOfScore(target, dayDate, i+1);
                dayDate = dayDate.AddDays(1);
                total += i + 1;
            }
            return total;
        }
        /// <summary>
        /// Covers 31 days, from 30 days ago through today, with multipliers 1 to 31. It does not
        /// clear existing scores, so FillSampleDB calls DeleteDb first.
        /// </summary>
        public static void SampleMonthScoring(DbLogging db)
        {
            var now = DateTime.Now;
            var dayDate = now.AddDays(-30);
            for (var i = 0; i < 31; ++i)
            {
                AddOneDayOfScore(db, dayDate,i+1);
                dayDate = dayDate.AddDays(1);
            }
        }
        public static void SampleMonthMonitoring(DbLogging db)
        {
            var now = DateTime.Now;
            var dayDate = now.AddDays(-30);
            for (var i = 0; i < 31; ++i)
            {
                // dayDate keeps the current time of day, so day i's entry is stamped i+1 hours
                // after that time, and that day holds i+1 groups of two windows.
                var firstStamp = dayDate.AddHours(1+i);
                db.AddSpewEntry(firstStamp,CreateTreeWinInfoN(1+i, 2), true);
                dayDate = dayDate.AddDays(1);
            }
        }
        /// <summary>
        /// Runs the deletion first so repeated calls do not stack sample rows on top of earlier
        /// ones.
        /// </summary>
        public static void FillSampleDB(DbLogging db)
        {
            DeleteDb(db);
            SampleMonthMonitoring(db);
            SampleMonthScoring(db);
        }
    }
}
