/*
 * Extends TimelineLibrary's TimelineTray with one public method taking an image URL string.
 */
using TimelineLibrary;
using System.Windows;

namespace MiniPomo.Source.WindowsXaml
{
    public class MyTimeLineTray : TimelineTray
    {
        public void SetTeaserEventImageForSelectedEvents(string imgurl)
        {
        }
    }
}
