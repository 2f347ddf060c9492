/*
 * Writes a tree of window information to the database, but no more often than the throttle allows.
 */
using System;
using MiniPomo;
using MiniPomo.Properties;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.WindowsXaml;


namespace MiniPomo.Source.Database
{
  /// <summary>
  /// Haniling the dump of pomodoro done since last updte into the database.
  /// </summary>
  public class LogsToDatabase
  {
    public DateTime LastUpdate = DateTime.Now;

    public void AddSpewTreeToDb(System.Collections.Generic.IEnumerable<TreeWinInfo> tree)
    {
      using (DbLogging db = new DbLogging(UserStuff.EntityConnectionStringBuilder()))
      {
        double timeSinceLast = DateTime.Now.Subtract(LastUpdate).TotalSeconds;
        // The whole seconds must exceed 15, so at least 16 seconds must pass; sooner calls write
        // nothing, and LastUpdate, first set at construction, moves only on a write.
        if ((int)timeSinceLast > 15)
        {
          UtilsAndLog.Evilog.L(Resources.resLogsToDatabase_cs0_DATABASE_UPDATE_);
          db.AddSpewEntry(Seriousd.StartingTime, tree);
          LastUpdate = DateTime.Now;
        }
      }
    }

  }
}
