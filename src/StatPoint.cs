using System;

namespace MiniPomo
{
    /// <summary>
    /// One point of the live statistics; Type is the series (1 app switch, 2 keyboard/rest,
    /// 3 mouse/rest, 4 keyboard/mouse, 5 to 7 correlations).
    /// </summary>
    public class StatPoint
    {
        public int Id { get; set; }
        public DateTime Time { get; set; }
        public int Type { get; set; }
        public double Value { get; set; }
    }
}
