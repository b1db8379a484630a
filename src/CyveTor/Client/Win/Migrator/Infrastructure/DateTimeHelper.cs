/*
 * Date and time helpers for the migrator. They pick the earlier or later of two times, build
 * offsets, and format values as SQL literals or a JSON round-trip string. They also parse that
 * string back, and do calendar arithmetic for day spans, weekday filters and the start of a week,
 * month or year.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CyveTor.Client.Win.Migrator.Infrastructure
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// The F specifiers drop trailing zero digits, so half a second is written as ".5" and a
        /// whole second omits the fraction and its dot, while K writes the offset, such as
        /// "+02:00".
        /// </summary>
        private const string jsonDatetimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFFK";

        public static DateTime GetMinTime(DateTime time1, DateTime time2)
        {
            // On equal times both GetMinTime and GetMaxTime return time1.
            if (time1 > time2)
                return time2;

            return time1;
        }
        
        
        public static DateTime GetMaxTime(DateTime time1, DateTime time2)
        {
            if (time1 < time2)
                return time2;

            return time1;
        }


        public static DateTimeOffset CreateDateTimeOffset(DateTime localTime, DateTime utcTime)
        {
            // For a local 14:00 against a UTC 12:00 the offset is +02:00, and the DateTimeOffset
            // constructor rejects offsets that are not whole minutes.
            TimeSpan offset = localTime - utcTime;

            return new DateTimeOffset(localTime, offset);
        }

        public static string FormatIso8601(this DateTimeOffset time)
        {
            return time.ToString(jsonDatetimeFormat, CultureInfo.InvariantCulture);
        }


        public static string ToSqlString(this DateTime time)
        {
            return ToSqlString((DateTime?)time);
        }


        public static string ToSqlString(this DateTime? time)
        {
            if (!time.HasValue)
                throw new ArgumentNullException("Time is null.");

            // The literal keeps whole seconds only, so any fraction and the DateTimeKind are lost.
            return string.Format(CultureInfo.InvariantCulture, "datetime('{0:yyyy-MM-dd HH:mm:ss}')", time);
        }


        public static string ToSqlString(this DateTimeOffset time)
        {
            return ToSqlString((DateTimeOffset?)time);
        }


        public static string ToSqlString(this DateTimeOffset? time)
        {
            if (!time.HasValue)
                throw new ArgumentNullException("Time is null.");

            return string.Format(CultureInfo.InvariantCulture, "datetimeoffset('{0}')", time.Value.FormatIso8601());
        }
        
        
        public static DateTime ParseJsonDateTime(this string time)
        {
            // AssumeLocal with AdjustToUniversal treats a string without an offset as local time
            // and returns the result converted to UTC. Input that misses the exact format falls
            // back to a general parse, which throws on text it cannot read.
            if (DateTime.TryParseExact(time, jsonDatetimeFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal,
                out var result))
            {
                return result;    
            }
            
            return DateTime.Parse(time, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal);
        }
        
        public static DateTimeOffset ParseJsonDateTimeOffset(this string time)
        {
            if (DateTimeOffset.TryParseExact(time, jsonDatetimeFormat, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal,
                out var result))
            {
                return result;    
            }
            
            // AdjustToUniversal makes the returned offset zero whatever offset the text carried.
            return DateTimeOffset.Parse(time, CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal);
        }

        /// <summary>
        /// Returns how much of the interval from startTime to endTime falls on the calendar day of
        /// date. For a start at 20:00 the day before and an end at 06:00, the start is clamped to
        /// midnight and the result is 6 hours. There is no clamp at zero, so an interval wholly
        /// outside the day gives a negative span.
        /// </summary>
        public static TimeSpan GetDateDuration(this DateTime date, DateTime startTime, DateTime endTime)
        {
            DateTime actualDate = date.Date;
            DateTime actualStartTime = actualDate > startTime ? actualDate : startTime;

            return GetMinTime(actualDate.AddDays(1), endTime) - actualStartTime;
        }


        public static IEnumerable<DateTime> GetDatesBetween(DateTime start, DateTime end, DayOfWeek[] daysOfWeek)
        {
            // Both ends are inclusive by date. A null array allows every weekday, an empty one
            // yields nothing, and a start after the end yields nothing.
            for (DateTime date = start.Date; date <= end.Date; date = date.AddDays(1))
            {
                if (daysOfWeek != null && !daysOfWeek.Contains(date.DayOfWeek))
                    continue;

                yield return date;
            }
        }


        public static DateTime GetWeekFirstDate(this DateTime date, DayOfWeek firstDayOfWeek)
        {
            if (firstDayOfWeek == date.DayOfWeek)
                return date.Date;

            // Counts days back to the latest firstDayOfWeek. With Wednesday and Monday it is 3 - 1
            // = 2. With Wednesday and Saturday it is 7 - (6 - 3) = 4, reaching the previous
            // Saturday.
            int value = firstDayOfWeek > date.DayOfWeek ? 7 - (firstDayOfWeek - date.DayOfWeek) : date.DayOfWeek - firstDayOfWeek;

            return date.AddDays(-value).Date;
        }
        
        public static DateTime GetMonthFirstDate(this DateTime date)
        {
            // The time of day is dropped, and the result's kind is Unspecified whatever the
            // input's was.
            return new DateTime(date.Year, date.Month, 1);
        }


        public static DateTimeOffset GetMonthFirstDate(this DateTimeOffset date)
        {
            // Midnight is taken in the input's own offset, so the instant stays on the same local
            // calendar.
            return new DateTimeOffset(date.Year, date.Month, 1, 0, 0, 0, date.Offset);
        }

        public static DateTime GetYearFirstDate(this DateTime date)
        {
            return new DateTime(date.Year, 1, 1);
        }
    }
}
