/*
 * Declares the state a monitor shares: focus, ban and cycle start times, and time used in the
 * current cycle.
 */
using System;

namespace MiniPomo
{
    public interface ISpewMonitoringGlue
    {
        bool IsCurrentlyFocused { get; set; }
        DateTime BanBeginTime { get; set; }
        bool IsSpewBanActive { get; set; }
        DateTime CycleBeginTime { get; set; }
        TimeSpan SpewedInCurrentCycleSpan { get; }
        Int32 SecondSpewedInCurrentCycle { get; set; }
    }
}
