/*
 * Maps a task priority to a translucent brush from a fixed list, and falls back to
 * DefaultPriorityColor whenever the index lies outside that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace MiniPomo
{
    internal class ColorPriority
    {
        public static readonly List<SolidColorBrush> ColorShade = new List<SolidColorBrush>();

        /// <summary>
        /// Appends eleven brushes, so indices 0 to 10 are valid after one call; lookups need it to
        /// have run first, and calling it again appends a second copy, giving 22 entries.
        /// </summary>
        public static void InitColor()
        {
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 255, 15, 0)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 255, 93, 0)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 255, 175, 0)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 255, 249, 0)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 171, 255, 0)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 70, 255, 0)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 0, 255, 130)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(99, 0, 255, 255)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(64, 0, 74, 255)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(64, 160, 0, 255)));
            ColorShade.Add(new SolidColorBrush(Color.FromArgb(64, 255, 0, 210)));
        }

        public static readonly SolidColorBrush DefaultPriorityColor = new SolidColorBrush(Color.FromArgb(28, 255, 0, 7));

        public static void ResetIndex()
        {
        }

        public static SolidColorBrush PriorityToColor(string priority)
        {
            // The index is the character distance between the first character of
            // PomoTask.DefaultTaskPriorityString and the first character of priority; if those
            // were 'C' and 'A', the index would be 2. An empty priority string makes ElementAt
            // throw ArgumentOutOfRangeException.
            return PriorityToColor(PomoTask.DefaultTaskPriorityString.ElementAt(0) - priority.ElementAt(0));
        }

        public static SolidColorBrush PriorityToColor(int priority)
        {
            if (ColorShade == null)
            { return DefaultPriorityColor; }
            // Before InitColor runs, the list is empty and Count - 1 is -1, so every index returns
            // the default brush; negative indices fall back the same way.
            if (priority > ColorShade.Count - 1)
            { return DefaultPriorityColor; }
            if (priority < 0)
            { return DefaultPriorityColor; }
            return ColorShade.ElementAt(priority);
        }
    }
}
