using System;
using System.Diagnostics;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// The main window's old name; it keeps the program's start time.
    /// </summary>
    public static class Seriousd
    {
        public static readonly DateTime StartingTime = Process.GetCurrentProcess().StartTime;
    }
}
