/*
 * Turns a PeriodType into the matching DateTimeCompare call, which returns how many units of that
 * type lie between two dates. USendEvent.SendOncePerPeriod uses this result to decide whether an
 * event may be sent again.
 */
using System;

namespace Wellano.Xeno.Firebase {
    public static class FirebaseDef {
        public static int CalcDormantPeriod(DateTime currentDate, DateTime postDate, PeriodType periodType) {
            switch (periodType) {
                case PeriodType.Secound: return DateTimeCompare.CompareSecond(currentDate, postDate);
                case PeriodType.Minute: return DateTimeCompare.CompareMinute(currentDate, postDate);
                case PeriodType.Hour: return DateTimeCompare.CompareHour(currentDate, postDate);
                case PeriodType.Day: return DateTimeCompare.CompareDay(currentDate, postDate);
                case PeriodType.Month: return DateTimeCompare.CompareMonth(currentDate, postDate);
                case PeriodType.Year: return DateTimeCompare.CompareYear(currentDate, postDate);
                // Any PeriodType value without a case, such as an out-of-range cast, throws
                // InvalidOperationException.
                default: throw new InvalidOperationException("指定された PeriodType は存在しません.");
            }
        }
    }
}
