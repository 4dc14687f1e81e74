/*
 * Measures how far currentDate lies after postDate, in whole seconds, minutes, hours, calendar
 * days, months or years. A positive result means currentDate is later.
 */
using System;

namespace Wellano
{
    /// <summary>
    /// <see cref="DateTime"/> クラスの時刻を指定したタイムスパンで解析する拡張メソッドを定義するクラスです.
    /// </summary>
    public static class DateTimeCompare
    {
        public static int CompareSecond(this DateTime currentDate, DateTime postDate)
        {
            var elapsedTimeTimeSpan = currentDate - postDate;

            return (int)Math.Floor(elapsedTimeTimeSpan.TotalSeconds);
        }

        public static int CompareMinute(this DateTime currentDate, DateTime postDate)
        {
            var elapsedTimeTimeSpan = currentDate - postDate;

            // Math.Floor rounds down, so 90 seconds gives 1 minute but −90 seconds gives −2.
            return (int)Math.Floor(elapsedTimeTimeSpan.TotalMinutes);
        }

        public static int CompareHour(this DateTime currentDate, DateTime postDate)
        {
            var elapsedTimeTimeSpan = currentDate - postDate;

            return (int)Math.Floor(elapsedTimeTimeSpan.TotalHours);
        }

        public static int CompareDay(this DateTime currentDate, DateTime postDate)
        {
            // Only the Date parts are compared, which counts midnight crossings. For example,
            // 23:59 to 00:01 the next day is 1 day, though only two minutes apart.
            var elapsedTimeTimeSpan = currentDate.Date - postDate.Date;

            return elapsedTimeTimeSpan.Days;
        }

        public static int CompareMonth(this DateTime currentDate, DateTime postDate)
        {
            // Days are ignored. For example, November to February of the following year gives 1×12
            // + (2−11) = 3.
            return (currentDate.CompareYear(postDate) * 12) + (currentDate.Month - postDate.Month);
        }

        public static int CompareYear(this DateTime currentDate, DateTime postDate)
        {
            return currentDate.Year - postDate.Year;
        }
    }
}
