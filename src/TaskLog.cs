/*
 * Entity for one day, TheDay, grouping its TaskLogEvents; the constructor starts that set empty so
 * events can be added directly.
 */
using System;
using System.Collections.Generic;

namespace MiniPomo
{
    public class TaskLog
    {
        public TaskLog()
        {
            TaskLogEvents = new HashSet<TaskLogEvent>();
        }

        public int Id { get; set; }
        public DateTime TheDay { get; set; }

        public virtual ICollection<TaskLogEvent> TaskLogEvents { get; set; }
    }
}
