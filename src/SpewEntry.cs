/*
 * Entity for one day, TheDay, owning the SpewSessions that point back to it through SpewEntryId.
 */
using System;
using System.Collections.Generic;

namespace MiniPomo
{
    public class SpewEntry
    {
        public SpewEntry()
        {
            SpewSessions = new HashSet<SpewSession>();
        }

        public int Id { get; set; }
        public DateTime TheDay { get; set; }

        public virtual ICollection<SpewSession> SpewSessions { get; set; }
    }
}
