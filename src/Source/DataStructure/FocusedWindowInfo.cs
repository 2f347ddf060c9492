using System;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.DataStructure
{
  [Serializable]
  public class FocusedWindowInfo : FocusedWindowInfoBase, ISpewMonitoringGlue
  {
    public bool IsCurrentlyFocused { get; set; }
    public DateTime BanBeginTime { get; set; }
    public bool IsSpewBanActive { get; set; }
    public DateTime CycleBeginTime { get; set; }

    /// <summary>
    ///   To proovide a shortcut to the periodic check if the Default Time range that can be spew has elapse.
    /// </summary>
    [Polenter.Serialization.ExcludeFromSerialization]
    public TimeSpan SpewedInCurrentCycleSpan
    {
      // Recomputed from SecondSpewedInCurrentCycle on every read, so excluding it from
      // serialization loses nothing. For example, 90 seconds gives 00:01:30.
      get { return TimeSpan.FromSeconds(SecondSpewedInCurrentCycle); }
    }

    int _spewincurr;
    public int SecondSpewedInCurrentCycle
    {
      get { return _spewincurr; }
      set { _spewincurr = value; }
    }

    public FocusedWindowInfo()
    {
      // A new record starts with no ban active.
      IsSpewBanActive = false;
    }

    public FocusedWindowInfo Copy()
    {
      return (FocusedWindowInfo)MemberwiseClone();
    }
  }
}
