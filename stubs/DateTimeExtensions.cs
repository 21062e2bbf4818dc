// Stand-in for the DateTime extension methods of the maker's helper library, which can't be had.
using System;

namespace LorroMex.Helper
{
    /// <summary>
    /// Schlüssel für das Gruppieren von Ergebnissen nach Zeiträumen; Tages-, Wochen- und
    /// Monatsschlüssel wachsen mit der Zeit.
    /// </summary>
    public static class DateTimeExtensions
    {
        public static int GetKeyDay(this DateTime date)
        {
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }

        public static int GetKeyHourOfDay(this DateTime date)
        {
            return date.Hour;
        }

        public static int GetKeyMonth(this DateTime date)
        {
            return date.Year * 100 + date.Month;
        }

        /// <summary>
        /// Eine Woche wird durch den Tagesschlüssel ihres Sonntags bezeichnet.
        /// </summary>
        public static int GetKeyWeek(this DateTime date)
        {
            return date.GetPrevSunday().GetKeyDay();
        }

        /// <summary>
        /// Der Sonntag am oder vor dem Datum.
        /// </summary>
        public static DateTime GetPrevSunday(this DateTime date)
        {
            return date.Date.AddDays(-(int)date.DayOfWeek);
        }
    }
}
