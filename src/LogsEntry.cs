/*
 * Wraps a PomoTask with a timestamp and an event code so a log view can bind to its date, task
 * name, pomodoro counts and an icon. CreateEntry stamps the current local time, and the Type
 * property turns the stored code into an icon image through Type2Icon.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo
{
  public class LogsEntry
  {
    /// <summary>
    /// Event codes stored in _type. The task report compares events against these same values to
    /// choose which lines to print.
    /// </summary>
    public const int EvtAccept = 1;
    public const int EvtAdd = 2;
    public const int EvtCancel = 3;
    public const int EvtPause = 4;
    public const int EvtPlay = 5;
    public const int EvtError = 6;
    public const int EvtOk = 7;
    readonly DateTime _time;
    readonly PomoTask _task;
    readonly int _type;

    public LogsEntry() { }
    protected LogsEntry(DateTime time, PomoTask task, int type) 
    { 
        _time = time; 
        _task = task; 
        _type = type; 
    }

    public int PomoDone { get { return _task.PomoDone; } }
    public int PomoLen { get { return _task.PomoLen; } }
    public string TaskName { get { return _task.TaskName; } }
    public DateTime Date { get { return _time; } }
    public ImageSource Type
    {
        get
        {
            return Type2Icon(this._type).Source ;
        }
    }

    /// <summary>
    /// Each known code gets a fresh small icon from IconManager, and any other code falls through
    /// to null.
    /// </summary>
    private static Image Type2Icon(int type)
    {
      switch (type)
      {
        case EvtAccept: return IconManager.SmallAccept();
        case EvtAdd: return IconManager.SmallAdd();
        case EvtCancel: return IconManager.SmallCancel();
        case EvtPause: return IconManager.SmallPause();
        case EvtPlay: return IconManager.SmallPlay();
        case EvtError: return IconManager.SmallError();
        case EvtOk: return IconManager.SmallOK();

      }
     return null;
    }
    public static LogsEntry CreateEntry(int type, PomoTask task)
    {
      return new LogsEntry(DateTime.Now, task, type);

    }
  };
}
