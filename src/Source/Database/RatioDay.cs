/*
 * Pairs a ratio with a begin and an end DateTime; the constructor only copies its three arguments
 * into the public, mutable fields.
 */
using System;

namespace MiniPomo.Source.Database
{
    public struct RatioDay
    {
        public double Ratio;
        public DateTime DayBegin;
        public DateTime DayEnd;

        public RatioDay(double ratio, DateTime dayBegin, DateTime dayEnd)
        {
            Ratio = ratio;
            DayBegin = dayBegin;
            DayEnd = dayEnd;
        }
    }
}
