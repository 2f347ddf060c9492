using System;

namespace MiniPomo
{
    public class TaskLogEvent
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public int EventType { get; set; }
        public int PomoDone { get; set; }
        public int PomoLen { get; set; }
        public string TaskName { get; set; }
        public string ExeName { get; set; }
        public bool OverRun { get; set; }
        /// <summary>
        /// TaskLogId is the foreign key behind TaskLog; being virtual lets Entity Framework
        /// lazy-load it.
        /// </summary>
        public int TaskLogId { get; set; }

        public virtual TaskLog TaskLog { get; set; }
    }
}
