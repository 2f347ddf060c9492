// Stand-in for EntityFramework.SqlServerCompact.dll (Entity Framework's SQL Server Compact 4.0
// provider), whose engine is native Windows code that can't be had here. It lets the program
// compile and run up to the store; any use of the store fails with NotSupportedException.
using System.Data.Common;
using System.Data.Entity.Core.Common;

namespace System.Data.Entity.SqlServerCompact
{
    public sealed class SqlCeProviderServices : DbProviderServices
    {
        public static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            throw new NotSupportedException("SQL Server Compact 4.0 is not installed.");
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            throw new NotSupportedException("SQL Server Compact 4.0 is not installed.");
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, Core.Common.CommandTrees.DbCommandTree commandTree)
        {
            throw new NotSupportedException("SQL Server Compact 4.0 is not installed.");
        }
    }
}
