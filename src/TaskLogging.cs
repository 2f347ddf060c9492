/*
 * Builds task log events and writes them through the database logger given at construction. Every
 * static Create method starts from VirginTaskEvent, a record stamped with the current time,
 * placeholder task and exe names from resources and -1 in its numeric fields. It then sets the
 * event type and only the fields that event uses. Each instance method wraps the matching Create
 * call and passes the result to AddTaskLogEvent.
 */
using System;
using MiniPomo.Source.Database;

namespace MiniPomo
{
    class TaskLogging
    {
        #region Constants

        /// <summary>
        /// -1 marks fields an event type does not use, and is also the event type of an unmodified
        /// placeholder.
        /// </summary>
        public const int EventDumb = -1;
        public const int EventSessionStart = 1;
        public const int EventPomoLog = 2;
        public const int EventSpewNotify = 3;

        #endregion

        #region Member Variables

        private readonly DbLogging _db;

        #endregion

        #region Constructors

        public TaskLogging(DbLogging db)
        {
            _db = db;
        }

        #endregion

        #region Factory Methods

        public static TaskLogEvent VirginTaskEvent()
        {
            return new TaskLogEvent
                {
                    Date = DateTime.Now, PomoDone = EventDumb, PomoLen = EventDumb, 
                    EventType = EventDumb,TaskName = Properties.Resources.resTaskLogging_cs0_, 
                    ExeName = Properties.Resources.resTaskLogging_cs1_, OverRun = false // n/a to this one.
                };
        }

        #endregion

        #region Public Writing Methods

        public void SessionStart(int totalPomoLen)
        {
            _db.AddTaskLogEvent(CreateSessionStart(totalPomoLen));
        }

        public static TaskLogEvent CreateSessionStart(int totalPomoLen)
        {
            TaskLogEvent sessionStart = VirginTaskEvent();
            sessionStart.EventType = EventSessionStart;
            sessionStart.PomoLen = totalPomoLen;
            return sessionStart;
        }

        public void PomoLogging(PomoTask task)
        {
            _db.AddTaskLogEvent(CreatePomoLogging(task));
        }

        public static TaskLogEvent CreatePomoLogging(PomoTask task)
        {
            TaskLogEvent pomoLogging = VirginTaskEvent();
            pomoLogging.EventType = EventPomoLog;
            pomoLogging.TaskName = task.TaskName;
            pomoLogging.PomoDone = task.PomoDone;
            pomoLogging.PomoLen = task.PomoLen;
            // True only when done exceeds planned; for example, 5 done of 4 gives true, while 4 of
            // 4 gives false.
            pomoLogging.OverRun = task.PomoDone > task.PomoLen;
            return pomoLogging;
        }

        public void SpewNotify(string exe)
        {
            _db.AddTaskLogEvent(CreateSpewNotify(exe));
        }

        public static TaskLogEvent CreateSpewNotify(string exe)
        {
            // Only the exe name is set here, so the task name stays the resource placeholder and
            // the counts stay -1.
            TaskLogEvent spewNotify = VirginTaskEvent();
            spewNotify.EventType = EventSpewNotify;
            spewNotify.ExeName = exe;
            return spewNotify;
        }

        #endregion
    }
}
