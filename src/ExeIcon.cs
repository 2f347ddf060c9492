using System;

namespace MiniPomo
{
    public class ExeIcon
    {
        public int Id { get; set; }
        /// <summary>
        /// Linked to executables by matching text only; there is no foreign key to ExecutableName.
        /// </summary>
        public string ExeName { get; set; }
        public Byte[] Icon { get; set; }
        public DateTime TimeUpdate { get; set; }
    }
}
