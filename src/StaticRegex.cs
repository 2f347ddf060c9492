/*
 * Compiles the task-name pattern from resources once, when the type initializes, and reuses it for
 * every MatchTaskName call.
 */
using System.Text.RegularExpressions;

namespace MiniPomo
{
    public class StaticRegex
    {
        
        static readonly string CleanTaskNameRegex = Properties.Resources.resStaticRegex_cs0_s_s_;
        private static readonly Regex RegTaskName = new Regex(CleanTaskNameRegex);
        public static Match MatchTaskName(string str)
        {
            // Returns the first match only, and callers must check Success.
            return RegTaskName.Match(str);
        }
    }
}
