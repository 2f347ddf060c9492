using System;

namespace MiniPomo
{
    /// <summary>
    /// One stretch of focus on a program, for the timeline.
    /// </summary>
    public class TimeEvent
    {
        public int Id { get; set; }
        public string ExecName { get; set; }
        public DateTime StartDate { get; set; }
        public int LenSeconds { get; set; }
    }
}
