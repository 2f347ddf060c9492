/*
 * Entity for one session between StartingTime and EndingTime. It belongs to a SpewEntry through
 * SpewEntryId and owns its ExecutableNames, which the constructor starts as an empty set so items
 * can be added at once.
 */
using System;
using System.Collections.Generic;

namespace MiniPomo
{
    public class SpewSession
    {
        public SpewSession()
        {
            ExecutableNames = new HashSet<ExecutableName>();
        }
        public int Id { get; set; }
        public DateTime StartingTime { get; set; }
        public DateTime EndingTime { get; set; }
        public int SpewEntryId { get; set; }

        public virtual SpewEntry SpewEntry { get; set; }
        public virtual ICollection<ExecutableName> ExecutableNames { get; set; }
    }
}
