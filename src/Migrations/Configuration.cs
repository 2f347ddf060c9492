using System.Data.Entity.Migrations;

namespace MiniPomo.Migrations
{
    /// <summary>
    /// Creates the database from the model and updates it when the model changes.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<DbModelContainer>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
        }
    }
}
