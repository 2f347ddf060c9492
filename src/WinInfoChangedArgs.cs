/*
 * Event arguments that carry no data beyond the EventArgs base.
 */
using System;

namespace MiniPomo
{
  public class WinInfoChangedArgs : EventArgs
  {

    public WinInfoChangedArgs()
    {
    }
  }
}
