/*
 * Entity for one executable seen during a SpewSession, with its TotalOnFocus count and the window
 * titles recorded for it.
 */
using System.Collections.Generic;

namespace MiniPomo
{
    public class ExecutableName
    {
        public int Id { get; set; }
        public string ExecName { get; set; }
        public int TotalOnFocus { get; set; }
        public int SpewSessionId { get; set; }


        public ExecutableName()
        {
            // Starting with an empty set lets callers add titles to a new instance without a null
            // check.
            TitleWindows = new HashSet<TitleWindow>();
        }



        public virtual SpewSession SpewSession { get; set; }
        public virtual ICollection<TitleWindow> TitleWindows { get; set; }
    }
}
