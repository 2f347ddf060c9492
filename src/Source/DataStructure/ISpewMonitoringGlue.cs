/*
 * Monitoring state shared through one interface: whether focused, whether a ban is active and
 * since when, when the current cycle began, and time spent in it.
 */
using System;
using System.Windows;
using MiniPomo.Annotations;
using MiniPomo.Source.WindowsXaml;

namespace MiniPomo.Source.DataStructure
{
    public interface ISpewMonitoringGlue
    {
        bool IsCurrentlyFocused { get; set; }
        DateTime BanBeginTime { get; set; }
        bool IsSpewBanActive { get; set; }
        DateTime CycleBeginTime { get; set; }
        TimeSpan SpewedInCurrentCycleSpan { get; }
        int SecondSpewedInCurrentCycle { get; set; }
    }
}
