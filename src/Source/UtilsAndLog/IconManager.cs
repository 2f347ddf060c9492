/*
 * Looks up icon images by key in the main window's resources; MainWindow must be set before any of
 * these methods is called.
 */
using System.Windows;
using System.Windows.Controls;

namespace MiniPomo.Source.UtilsAndLog
{
  class IconManager
  {
    public static Window MainWindow
    {
      get;
      set;
    }

    public static Image BigPauseIcon()
    {
      // Each getter reads the window's resource dictionary with a key from the resource strings
      // and casts the entry to Image; a missing key gives null, while an entry of another type
      // throws InvalidCastException.
      return (Image)MainWindow.Resources[Properties.Resources.resIconManager_cs0_PauseIcon_];
    }
    public static Image BigPlayIcon()
    {
      return (Image)MainWindow.Resources[Properties.Resources.resIconManager_cs1_PlayIcon_];
    }

    public static Image SmallAccept()
    {
      return (Image)MainWindow.Resources[Properties.Resources.resIconManager_cs2_taskaccept_];
    }
    public static Image SmallAdd()
    {
      return (Image) MainWindow.Resources[Properties.Resources.resIconManager_cs3_taskadd_];
    }
    public static Image SmallCancel()
    {
      return (Image) MainWindow.Resources[Properties.Resources.resIconManager_cs4_taskcancel_];
    }
    public static Image SmallPause()
    {
      return (Image)MainWindow.Resources[Properties.Resources.resIconManager_cs5_taskpause_];
    }
    public static Image SmallPlay()
    {
      return (Image) MainWindow.Resources[Properties.Resources.resIconManager_cs6_taskplay_];
    }
    public static Image SmallError()
    {
      return (Image) MainWindow.Resources[Properties.Resources.resIconManager_cs7_taskerror_];
    }
    public static Image SmallOK()
    {
      return (Image) MainWindow.Resources[Properties.Resources.resIconManager_cs8_taskok_];
    }
  }
}
