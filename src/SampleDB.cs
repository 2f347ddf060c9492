/*
 * Generates synthetic data for the logging database: trees of executables with their focused
 * windows, hourly score series, and spew monitoring entries written through DbLogging. The small
 * helpers turn hours into seconds and build single window records, which feed the tree generators;
 * those return ObservableCollections of TreeWinInfo. The score generators all build on
 * AddOneDayOfScore, and FillSampleDB clears spew, score and task-log data before writing a month
 * of monitoring and scores. Dates are computed relative to DateTime.Now, so each run produces
 * different timestamps. A separate method assembles an Entity Framework connection string from
 * resource values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.EntityClient;
using System.Data.SqlClient;

namespace MiniPomo
{
    /// <summary>
    /// Very simple class to be used to "fill" the databases by some sample.
    /// Should be used carefully against the core database.
    /// </summary>
    public class SampleDB
    {
        public SampleDB(DbLogging db)
        {
        }


        /// <summary>
        /// Simplest wrapper to connect to the database
        /// </summary>
        /// <returns></returns>
        public static EntityConnectionStringBuilder EntityConnectionStringBuilder()
        {
            // The provider name and the database file both come from the resource table, so
            // changing the target means editing resources rather than this method.
            string strProvider = Properties.Resources.resSampleDB_cs0_System_Data_SqlServerCe_4_0_;
            string strFileName = Properties.Resources.resSampleDB_cs1_C_Users_root_Documents_MyDb400_sdf_;


            // Only DataSource is set, so the provider string carries just the file name with no
            // other keywords.
            var sqlbuilder = new SqlConnectionStringBuilder
                                 {
                                     DataSource = strFileName
                                 };
            string strConnsql = sqlbuilder.ToString();
            var entitybuilder = new EntityConnectionStringBuilder
                                    {
                                        Provider = strProvider,
                                        ProviderConnectionString = strConnsql,
                                        Metadata = "res://*/DbModel.csdl|res://*/DbModel.ssdl|res://*/DbModel.msl"
                                    };

            // The builder is returned unopened; a connection needs its ConnectionString.
            return entitybuilder;
        }


        /// <summary>
        /// little intermediate function as converting time
        /// in hours is not a very secured  computation
        /// _1 hour as int could be more than 24 and it's wrong indeed
        /// </summary>
        /// <param name="hour"></param>
        /// <returns></returns>
        public static int HourToSeconds(int hour)
        {
            try
            {
                // Example: 2 hours gives 7200 seconds.
                return hour*3600;
            }
            catch (OverflowException)
            {
                // Reached only when the product is computed in a checked context, which happens
                // for hours whose magnitude exceeds 596523; the input is logged and 0 is returned.
                Evilog.L("HourToSeconds Overflow hour:" + hour);
                return 0;
            }
        }

        /// <summary>
        /// shortcut to fastly create window info
        /// </summary>
        /// <param name="exename"></param>
        /// <param name="titlename"></param>
        /// <param name="focushour"></param>
        /// <param name="monitourhour"></param>
        /// <returns></returns>
        public static FocusedWindowInfo CreateWindowInfo(string exename, string titlename, int focushour, int monitourhour)
        {
            // Hours become seconds here, so focushour 1 and monitourhour 2 store 3600 and 7200.
            return new FocusedWindowInfo
                       {
                           Title = titlename,
                           ProcessName = exename,
                           FocusedTimeInSecond = HourToSeconds(focushour),
                           TotalMonitoringInSeconds = HourToSeconds(monitourhour)
                       };
        }

        /// <summary>
        /// Create sample table info to be used,
        /// as results of Log Monitoring Spewing.
        /// </summary>
        /// <param name="monitorhour"></param>
        /// <param name="focushour"></param>
        /// <param name="keywordtitle"></param>
        /// <returns></returns>
        public static IEnumerable<TreeWinInfo> CreateTreeWinInfo(int monitorhour = 2, int focushour = 1, string keywordtitle = "")
        {
            // Builds a fixed two-level tree of two executables with two windows each, all with the
            // same hours; keywordtitle is appended only to window titles.
            var treeexecutable = new ObservableCollection<TreeWinInfo>();

            //First Executable says is working 1/2 of is time
            ObservableCollection<FocusedWindowInfo> listrecord = new ObservableCollection<FocusedWindowInfo>
                                                                     {
                                                                         CreateWindowInfo(Properties.Resources.resSampleDB_cs5_exec1_, Properties.Resources.resSampleDB_cs6_title1_ + keywordtitle,
                                                                                          focushour, monitorhour),
                                                                         CreateWindowInfo(Properties.Resources.resSampleDB_cs7_exec1_, Properties.Resources.resSampleDB_cs8_title2_ + keywordtitle,
                                                                                          focushour, monitorhour)
                                                                     };
            // With the defaults every window records 3600 focused seconds out of 7200 monitored.
            var recordexec1 = new TreeWinInfo(Properties.Resources.resSampleDB_cs9_exec1_, listrecord);
            treeexecutable.Add(recordexec1);

            var listrecord2 = new ObservableCollection<FocusedWindowInfo>
                                  {
                                      CreateWindowInfo(Properties.Resources.resSampleDB_cs10_exec2_, Properties.Resources.resSampleDB_cs11_title1_ + keywordtitle,
                                                       focushour, monitorhour),
                                      CreateWindowInfo(Properties.Resources.resSampleDB_cs12_exec2_, Properties.Resources.resSampleDB_cs13_title2_ + keywordtitle,
                                                       focushour, monitorhour)
                                  };
            var recordexec2 = new TreeWinInfo(Properties.Resources.resSampleDB_cs14_exec2_, listrecord2);
            treeexecutable.Add(recordexec2);

            return treeexecutable;
        }

        /// <summary>
        /// another way of generating record from the sample database
        /// </summary>
        /// <param name="num"></param>
        /// <param name="numtitlewin"></param>
        /// <returns></returns>
        public static IEnumerable<TreeWinInfo> CreateTreeWinInfoN(int num, int numtitlewin = 2)
        {
            // Generates num executables numbered from 1; a num of zero or less skips the loop and
            // returns an empty collection.
            var treeTreeWinInfoParent = new ObservableCollection<TreeWinInfo>();


            for (int i = 1; i < num + 1; i++)
            {
                var tmparray = new ObservableCollection<FocusedWindowInfo>();
                for (int j = 0; j < numtitlewin; j++)
                {
                    // Executable i gets numtitlewin windows titled 1 to numtitlewin, each with i
                    // focused hours out of 2i monitored, so num 2 yields 3600 of 7200 seconds for
                    // executable 1 and 7200 of 14400 for executable 2.
                    tmparray.Add(CreateWindowInfo(Properties.Resources.resSampleDB_cs15_exec__ + i, Properties.Resources.resSampleDB_cs16_title_ + (j + 1), i, i*2));
                }
                // The parent node name is also suffixed with i.
                var cur = new TreeWinInfo(Properties.Resources.resSampleDB_cs21_exec__ + i, tmparray);
                treeTreeWinInfoParent.Add(cur);
            }

            return treeTreeWinInfoParent;
        }

        //2 Dimension table to be used as Treeview
        public static IEnumerable<TreeWinInfo> CreateTreeWinInfo2(int monitorhour = 2, int focushour = 1, string keywordtitle = "")
        {
            // Unlike CreateTreeWinInfo, keywordtitle is appended to executable names as well as
            // titles, and the second executable doubles both hours.
            var treeexecutable = new ObservableCollection<TreeWinInfo>();

            var listrecord = new ObservableCollection<FocusedWindowInfo>
                                 {
                                     CreateWindowInfo(Properties.Resources.resSampleDB_cs23_exec1_ + keywordtitle, Properties.Resources.resSampleDB_cs24_title1_ + keywordtitle,
                                                      focushour, monitorhour),
                                     CreateWindowInfo(Properties.Resources.resSampleDB_cs25_exec1_ + keywordtitle, Properties.Resources.resSampleDB_cs26_title2_ + keywordtitle,
                                                      focushour, monitorhour)
                                 };

            //First Executable says is working 1/2 of is time
            var recordexec1 = new TreeWinInfo(Properties.Resources.resSampleDB_cs27_exec1_ + keywordtitle, listrecord);
            treeexecutable.Add(recordexec1);


            var listrecord2 = new ObservableCollection<FocusedWindowInfo>();
            // With the defaults these windows record 7200 focused seconds of 14400 monitored,
            // against 3600 of 7200 for the first executable.
            listrecord2.Add(CreateWindowInfo(Properties.Resources.resSampleDB_cs28_exec2_ + keywordtitle, Properties.Resources.resSampleDB_cs29_title1_ + keywordtitle,
                                             focushour*2, monitorhour*2));
            listrecord2.Add(CreateWindowInfo(Properties.Resources.resSampleDB_cs30_exec2_ + keywordtitle, Properties.Resources.resSampleDB_cs31_title2_ + keywordtitle,
                                             focushour*2, monitorhour*2));
            var recordexec2 = new TreeWinInfo(Properties.Resources.resSampleDB_cs32_exec2_ + keywordtitle, listrecord2);
            treeexecutable.Add(recordexec2);

            return treeexecutable;
        }


        ///   <summary>
        /// Deleting as sample DB Score and Spew monitoring
        ///  </summary>
        ///  <param name="tmpdb"></param>
        public static void DeleteDb(DbLogging tmpdb)
        {
            // Clears spew monitoring, hourly score and task-log data, then calls SaveChanges once
            // after all three deletions.
            tmpdb.DeleteSpewDb();
            tmpdb.DeleteHourlyScoreDb();
            tmpdb.DeleteTasklogDb();
            tmpdb.SaveChanges();
        }

        /// <summary>
        /// Adding one Day of score
        /// </summary>
        /// <param name="db"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public static int AddOneDayOfScore(DbLogging db, DateTime day, int multiplier = 1)
        {
            // The time of day in the argument is dropped; entries start at 10:00 of that date.
            DateTime tt = day.Date;
            tt = tt.AddHours(10);

            int tmptotalscore = 0;
            // Writes ten hourly entries from 10:00 to 19:00, each holding the running total rather
            // than that hour's gain: with multiplier 1 the values are 1000, 2000, up to 10000.
            for (int i = 0; i < 10; i++)
            {
                tmptotalscore += 1000*multiplier;
                db.AddScore((ulong) tmptotalscore, tt);
                tt = tt.AddHours(1);
            }
            // Returns the last cumulative value, 10000 times multiplier.
            return tmptotalscore;
        }

        /// <summary>
        /// Adding 10 days of score
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static int AddTenDayScore(DbLogging target)
        {
            target.DeleteHourlyScoreDb();

            //Sample generation
            DateTime now = DateTime.Now;
            DateTime old_now = now.AddDays(-10);

            int totalscore = 0;

            // Covers the ten dates from ten days ago through yesterday; the sixth day (i == 5)
            // uses multiplier 10, so the total is 9 × 10000 + 100000 = 190000.
            for (int i = 0; i < 10; i++)
            {
                int addscore = 0;
                if (i != 5)
                {
                    addscore = AddOneDayOfScore(target, old_now);
                }
                else
                {
                    addscore = AddOneDayOfScore(target, old_now, 10);
                }
                totalscore += addscore;
                old_now = old_now.AddDays(1);
            }

            return totalscore;
        }

        //Generating score one week long
        public static int AddOneWeekOfScore(DbLogging target, int daytoadd = 7)
        {
            target.DeleteHourlyScoreDb();

            //Sample generation
            DateTime now = DateTime.Now;
            // Starting six days back makes the default seven days end on today; a larger daytoadd
            // continues into future dates.
            DateTime old_now = now.AddDays(-6);


            int totalscore = 0;

            for (int i = 0; i < daytoadd; i++)
            {
                AddOneDayOfScore(target, old_now, (i + 1));
                old_now = old_now.AddDays(1);
                // The return value sums the multipliers, not the stored scores: the default gives
                // 1+2+…+7 = 28, while day k's last entry is 10000 × k.
                totalscore += (i + 1);
            }

            return totalscore;
        }

        /// <summary>
        /// Adding a sample month for score
        /// </summary>
        /// <param name="db"></param>
        public static void SampleMonthScoring(DbLogging db)
        {
            //Sample generation
            DateTime now = DateTime.Now;
            // Starting thirty days back and running 31 iterations includes today; the multiplier
            // grows from 1 to 31, so today's last hourly entry is 310000. Hourly scores are not
            // cleared here.
            DateTime old_now = now.AddDays(-30);

            for (int i = 0; i < 31; i++)
            {
                AddOneDayOfScore(db, old_now, (i + 1));
                old_now = old_now.AddDays(1);
            }
        }


        /// <summary>
        /// Adding a sample month for log monitoring
        /// </summary>
        /// <param name="db"></param>
        public static void SampleMonthMonitoring(DbLogging db)
        {
            //Sample generation
            DateTime now = DateTime.Now;
            DateTime old_now = now.AddDays(-30);


            for (int i = 0; i < 31; i++)
            {
                // Unlike the score samples, the current time of day is kept and each day is
                // shifted by one more hour: day 0 is logged one hour after the start, and the last
                // day 31 hours after now.
                DateTime sampleday2 = old_now.AddHours(1 + i);

                int numsession = 1 + i;
                // Day i gets i + 1 executables from CreateTreeWinInfoN, each with the default two
                // windows, so entries grow from 1 to 31 executables over the month.
                db.AddSpewEntry(sampleday2, CreateTreeWinInfoN(numsession));

                old_now = old_now.AddDays(1);
            }
        }

        /// <summary>
        /// Filling whole week for test requirement of seriousdashboard
        /// with sample data
        /// </summary>
        /// <param name="db"></param>
        public static void FillSampleDB(DbLogging db)
        {
            // Deletion comes first so the generated month is not mixed with earlier spew, score or
            // task-log data.
            DeleteDb(db);
            SampleMonthMonitoring(db);
            SampleMonthScoring(db);
        }
    }
}
