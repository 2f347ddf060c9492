/*
 * Entity Framework context that maps fourteen entity sets to one database and brings its schema up
 * to the latest migration. A static constructor registers the migration initializers once, before
 * any instance exists. Instances then open either the connection built by
 * UserStuff.EntityConnectionStringBuilder or a connection string the caller passes in.
 */
using System.Data.Entity;
using MiniPomo.Migrations;
using MiniPomo.Source.ConfigAndPreference;

namespace MiniPomo
{
    public class DbModelContainer : DbContext
    {
        static DbModelContainer()
        {
            // Set in the static constructor so it happens once, before the first context is
            // created; EF applies it the first time a context touches the database.
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<DbModelContainer, Configuration>());
            // The program's context is the subclass DbLogging, whose initializer EF looks up by
            // its own type: the same migrations run for it, on its own connection.
            Database.SetInitializer<Source.Database.DbLogging>(new MigrateDatabaseToLatestVersion<DbModelContainer, Configuration>(true));
        }

        public DbModelContainer() : base(UserStuff.EntityConnectionStringBuilder())
        {
        }
        public void MigrateDb()
        {
        }
        public DbModelContainer(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Left empty, so table and relationship mapping comes only from EF conventions and data
        /// annotations on the entity classes.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }

        public virtual DbSet<SpewEntry> SpewEntries { get; set; }
        public virtual DbSet<SpewSession> SpewSessions { get; set; }
        public virtual DbSet<ExecutableName> ExecutableNames { get; set; }
        public virtual DbSet<TitleWindow> TitleWindows { get; set; }
        public virtual DbSet<TaskLog> TaskLogs { get; set; }
        public virtual DbSet<TaskLogEvent> TaskLogEvents { get; set; }
        public virtual DbSet<TopScore> TopScores { get; set; }
        public virtual DbSet<HourlyScore> HourlyScores { get; set; }
        public virtual DbSet<Player> Players { get; set; }
        public virtual DbSet<ExeIcon> ExeIcons { get; set; }
        public virtual DbSet<TimeEntry> TimeEntries { get; set; }
        public virtual DbSet<TimeEvent> TimeEvents { get; set; }
        public virtual DbSet<StatEntry> StatEntries { get; set; }
        public virtual DbSet<StatPoint> StatPoints { get; set; }
    }
}
