using System;
using System.Runtime.InteropServices;

namespace MiniPomo
{
    /// <summary>
    /// Minimizes every window, as the taskbar's "show the desktop" does.
    /// </summary>
    public static class StaticWin32HelperDesktop
    {
        private const int WmCommand = 0x111;
        private const int MinimizeAll = 419;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void ShowTheDesktop()
        {
            try
            {
                SendMessage(FindWindow("Shell_TrayWnd", null), WmCommand, (IntPtr)MinimizeAll, IntPtr.Zero);
            }
            catch (TypeLoadException)
            {
                // No Windows shell here (tests under Mono): there is no desktop to show.
            }
        }
    }
}
