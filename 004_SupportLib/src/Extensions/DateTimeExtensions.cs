/*
 * Date helpers that replace the time of day, or step to the next or previous occurrence of a
 * weekday without ever returning the starting date itself.
 */
using System;

namespace SupportLib.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime ChangeTime(this DateTime date, TimeSpan time)
        {
            // time.Days and milliseconds are dropped, and the result has Unspecified kind.
            return new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, time.Seconds);
        }

        public static DateTime NextDayOfWeek(this DateTime date, DayOfWeek day)
        {
            // This yields 0..6, so the step is 1..7 days: Monday to Monday is 7, Sunday to Monday
            // is 1.
            var daysUntilNext = ((int)day - (int)date.DayOfWeek + 6) % 7;
            return date.AddDays(daysUntilNext + 1);
        }

        public static DateTime PreviousDayOfWeek(this DateTime date, DayOfWeek day)
        {
            // C# % keeps the sign, giving -6..0 and a step of -1..-7: Tuesday to Monday is -1.
            var daysUntilNext = ((int)day - (int)date.DayOfWeek - 6) % 7;
            return date.AddDays(daysUntilNext - 1);
        }
    }
}
