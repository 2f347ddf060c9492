// Stand-in for System.Data.SqlServerCe.dll (SQL Server Compact 4.0), whose engine is native
// Windows code that can't be had here. It lets the program compile and start; opening a store
// through it fails with NotSupportedException.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            throw new NotSupportedException("SQL Server Compact 4.0 is not installed.");
        }
    }
}
