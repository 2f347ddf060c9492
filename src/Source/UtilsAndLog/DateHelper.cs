/*
 * Splits a date range into consecutive day, week, month or year slices, and steps a date back by
 * one such period. The integer constants 1 to 4 select the period in every method. All period
 * arithmetic goes through the invariant culture's calendar.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MiniPomo.Source.UtilsAndLog
{
    public class DateHelper
    {
       
        
        public const int Daily = 1;
        public const int Weekly = 2;
        public const int Monthly = 3;
        public const int Yearly = 4;
        /// <summary>
        /// The order must match the constants 1 to 4, because TypeSpanToString reads index t-1; any
        /// other value throws ArgumentOutOfRangeException.
        /// </summary>
        private static List<string> _typeofspan = new List<string>() { "Daily", "Weekly", "Monthly", "Yearly" }; 
        private DateHelper() { }
        /// <summary>
        /// Fonctionne avec les constantes  Daily,Weekly,Monthly.Yearly
        /// </summary>
        public static string TypeSpanToString(int t)
        {
            return _typeofspan[t-1];
        }
        /// <summary>
        /// Retourne la date de chevauchement
        /// Attention fait la soustraction avec la date
        /// </summary>
        /// <param name="start">La date a transposé</param>
        /// <param name="spanType">une constante spanType</param>
        public static DateTime DateOverlap(DateTime start, int spanType)
        {
                      
            Calendar oCalendar=CultureInfo.InvariantCulture.Calendar;
            switch (spanType)
            {
                case DateHelper.Daily:
                   return oCalendar.AddDays(start, -1);
                case DateHelper.Weekly:
                    return oCalendar.AddWeeks(start, -1);
                case DateHelper.Monthly:
                    return oCalendar.AddMonths(start, -1);
                case DateHelper.Yearly:
                    return oCalendar.AddYears(start, -1);
                // Any value other than the four constants returns the date unchanged.
                default:
                    return start;
                      
               }
      }
        /// <summary>
        /// Fabrique les dates de transision
        /// Attention utilise les constantes du type  Daily,Weekly,Monthly.Yearly
        /// </summary>
        /// <param name="begindate">La date de départ</param>
        /// <param name="enddate">La date de fin</param>
        /// <param name="decoupageby">Le découpage par une constante( type  Daily,Weekly,Monthly.Yearly)</param>
         public static  List<Tuple <DateTime, DateTime>> DecoupeTimeSpan(DateTime begindate, DateTime enddate, int decoupageby)
         {
            // Time of day is dropped, so every slice starts and ends at midnight.
            begindate = begindate.Date;
            enddate =enddate.Date;
            List<Tuple<DateTime, DateTime>> oTsl = new List<Tuple<DateTime, DateTime>>();
             Calendar oCalendar = CultureInfo.InvariantCulture.Calendar;
            
            
             DateTime oDatetmp=begindate;
            // The loop exits only through a return, and each pass adds one slice starting where
            // the previous one stopped.
            while (true)
             {
                 DateTime dteStop;
                switch (decoupageby)
                 {
                     case DateHelper.Daily:
                         dteStop = oCalendar.AddDays(oDatetmp, 1);
                         break;
                     case DateHelper.Weekly:
                         dteStop = oCalendar.AddWeeks(oDatetmp, 1);
                         break;
                     case DateHelper.Monthly:
                         // AddMonths clamps to the month's last day, so a start on Jan 31 gives
                         // Feb 28 or 29, and later slices keep that smaller day.
                         dteStop = oCalendar.AddMonths(oDatetmp, 1);
                         break;
                     case DateHelper.Yearly:
                         dteStop = oCalendar.AddYears(oDatetmp, 1);
                         break;
                     default:
                         // An unknown constant returns null, not an empty list.
                         return null;
  
                 }
                 // Clipping the last slice to enddate: weekly from Jan 1 to Jan 20 gives Jan 1–8,
                 // Jan 8–15 and Jan 15–20. If enddate is not after begindate, this fires at once
                 // and gives the single pair (begindate, enddate).
                 if (dteStop.Ticks >= enddate.Ticks)
                 {
                     dteStop = enddate;
                     oTsl.Add(new Tuple<DateTime, DateTime>(oDatetmp, dteStop));
                     return oTsl;
                 }
                 // Adjacent slices share their boundary date.
                 oTsl.Add(new Tuple<DateTime, DateTime>(oDatetmp, dteStop));
                 
                oDatetmp = dteStop;

             }
        }
        
    }
}
