using System;
using System.ComponentModel.DataAnnotations;

namespace MiniPomo
{
    public class ExeIcon
    {
        public int Id { get; set; }
        /// <summary>
        /// Linked to executables by matching text only; there is no foreign key to ExecutableName.
        /// </summary>
        public string ExeName { get; set; }
        // Without a length SQL Server Compact gives varbinary(4000), too small for larger icons.
        [MaxLength]
        public Byte[] Icon { get; set; }
        public DateTime TimeUpdate { get; set; }
    }
}
