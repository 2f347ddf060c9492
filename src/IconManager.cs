/*
 * Hands out icon images stored in the main window's resource dictionary, each looked up by a key
 * string from the resource file. Every getter reads the shared static MainWindow and casts the
 * lookup result to Image. MainWindow must therefore be set before any getter runs, and each key
 * must name an Image resource.
 */
using System.Windows;
using System.Windows.Controls;

namespace MiniPomo
{
    using Properties;

    class IconManager
    {
        /// <summary>
        /// Prefferably assign in MainWindow constructor, as soon as HWND is initted.
        /// </summary>
        public static Window MainWindow
        {
            // Holds the single window that all getters read from.
            get; set;
        }

        /// <summary>
        /// Every getter has the same shape and differs from the others only in the key passed to
        /// the window's Resources indexer.
        /// </summary>
        public static Image BigPauseIcon()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs0_PauseIcon_];
        }
        public static Image BigPlayIcon()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs1_PlayIcon_];
        }

        public static Image SmallAccept()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs2_taskaccept_];
        }
        public static Image SmallAdd()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs3_taskadd_];
        }
        public static Image SmallCancel()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs4_taskcancel_];
        }
        public static Image SmallPause()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs5_taskpause_];
        }
        public static Image SmallPlay()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs6_taskplay_];
        }
        public static Image SmallError()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs7_taskerror_];
        }
        public static Image SmallOK()
        {
            return (Image)MainWindow.Resources[Resources.resIconManager_cs8_taskok_];
        }
    }
}
