/*
 * Registers SQL Server Compact 4.0 provider services with Entity Framework, so database contexts
 * can use that store.
 */
using System.Data.Entity;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.SqlServerCompact;

namespace MiniPomo.Source.Database
{
    public class MyConfiguration : System.Data.Entity.DbConfiguration
    {
        public MyConfiguration()
            {
            // This invariant name must match the provider name that connections declare for Entity
            // Framework to resolve these services.
            SetProviderServices("System.Data.SqlServerCe.4.0",
                        SqlCeProviderServices.Instance);
            }
    }
}
