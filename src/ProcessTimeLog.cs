using System;

namespace MiniPomo
{
    /// <summary>
    /// A program and its focus time today, for the time tracker list.
    /// </summary>
    public class ProcessTimeLog
    {
        public string ExecName { get; set; }
        public TimeSpan FocusTime { get; set; }
    }
}
