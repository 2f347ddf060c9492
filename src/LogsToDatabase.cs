/*
 * Saves the window tree to the logging database no more often than every 15 seconds. LastUpdate
 * starts at construction time and moves forward only after an entry is written.
 */
namespace MiniPomo
{
    using System;
    using System.Collections.Generic;

    public class LogsToDatabase
    {
        public DateTime LastUpdate = DateTime.Now;
        
        public LogsToDatabase()
        {
        }

        public void AddSpewTreeToDb(IEnumerable<TreeWinInfo> tree)
        {
            // The connection string is built again on each call.
            string connectionString = UserStuff.EntityConnectionStringBuilder();
            using (var db = new DbLogging(connectionString))
            {
                TimeSpan sinceLastUpdate = DateTime.Now.Subtract(LastUpdate);
                // Total seconds are truncated, so 15.9 seconds counts as 15 and is skipped, while
                // 16.0 is written.
                if ((int)sinceLastUpdate.TotalSeconds > 15)
                {
                    Evilog.L(Properties.Resources.resLogsToDatabase_cs0_DATABASE_UPDATE_, Evilog.WARN);
                    // The entry is tagged with Seriousd.StartingTime, not the current time.
                    db.AddSpewEntry(Seriousd.StartingTime, tree);
                    LastUpdate = DateTime.Now;
                }
            }
        }
    }
}
