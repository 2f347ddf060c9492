/*
 * Builds the status line for the current pomodoro state. Each public Task method passes one of the
 * Id constants to TaskFormat. TaskFormat joins the matching status text, a separator and
 * SimpleTaskFormat's summary of the task. The stand-by and done states return a fixed message and
 * use no task. All text comes from the application's resource strings.
 */
using MiniPomo;
using MiniPomo.Properties;

namespace MiniPomo
{
  /// <summary>
  /// Help to give somewhat useful message regarding the current state.
  /// </summary>
  class GuiMsgHelper
  {
    public static readonly string MsgWorkinOn = Resources.resGuiMsgHelper_cs0_Working_On_;
    public static string MsgSmallBreak = Resources.resGuiMsgHelper_cs1_Small_Pause_;
    public static string MsgLongBreak = Resources.resGuiMsgHelper_cs2_Long_Pause_;
    public static string MsgCancel = Resources.resGuiMsgHelper_cs3_Cancel_;
    public static string MsgStandBy = Resources.resGuiMsgHelper_cs4_Stand_by_please_load_some_tasks_and_start_tracking_;
    public static string MsgDone = Resources.resGuiMsgHelper_cs5_All_the_selected_tasks_are_now_complete_;

    public const int IdInProgress = 1;
    public const int IdSmallBrk = 2;
    public const int IdLongBrk = 3;
    public const int IdCancel = 4;
    public const int IdStandBy = 5;
    public const int IdDone = 6;

    /// <summary>
    /// Only IdStandBy and IdDone ignore task, so null is accepted for those two alone; the other
    /// four IDs read from it. Any ID outside 1 to 6 throws NotImplementedException.
    /// </summary>
    public static string TaskFormat(PomoTask task, int ID )
    {
      switch (ID)
      {
        case IdInProgress:
          return MsgWorkinOn + Resources.resGuiMsgHelper_cs6_ + SimpleTaskFormat(task);
        case IdSmallBrk:
          return MsgSmallBreak + Resources.resGuiMsgHelper_cs7_ + SimpleTaskFormat(task);
        case IdLongBrk:
          return MsgLongBreak + Resources.resGuiMsgHelper_cs8_ + SimpleTaskFormat(task);
        case IdCancel:
          return MsgCancel + Resources.resGuiMsgHelper_cs9_ + SimpleTaskFormat(task);
        case IdStandBy:
          return MsgStandBy;
        case IdDone:
          return MsgDone;
      }
      throw new System.NotImplementedException();
    }

    /// <summary>
    /// Joins the task name, its PomoLen and its PomoDone in that order, each followed by a resource
    /// separator.
    /// </summary>
    public static string SimpleTaskFormat(PomoTask simptask)
    {
      return simptask.TaskName + Resources.resGuiMsgHelper_cs10_ + simptask.PomoLen + Resources.resGuiMsgHelper_cs11_p_ + simptask.PomoDone +Resources.resGuiMsgHelper_cs12_p_;
    }


    public static string TaskInProgress(PomoTask taskprog)
    {
      return TaskFormat(taskprog, IdInProgress );
    }

    public static string TaskSmallBrk(PomoTask tasksmll)
    {
      return TaskFormat(tasksmll, IdSmallBrk);
    }

    public static string TaskLongBrk(PomoTask tasklong)
    {
      return TaskFormat(tasklong, IdLongBrk);
    }

    public static string TaskCancel(PomoTask taskcancel)
    {
      return TaskFormat(taskcancel, IdCancel);
    }

    /// <summary>
    /// Passing null works because the stand-by branch never reads the task.
    /// </summary>
    public static string TaskStandBy()
    {
      return TaskFormat(null, IdStandBy);
    }

    public static string TaskDone()
    {
      return TaskFormat(null, IdDone);
    }
  }
}
