/*
 * Converts raw database column values. DBNull becomes 0, null or false, and any other value is
 * converted with the invariant culture.
 */
using System;
using System.Globalization;

namespace Oblatix.ManicTime.Shared.Database
{
    public static class DbValueExtensions
    {
        public static int ToInt32(this object value)
        {
            // A null reference, unlike DBNull, reaches Convert.ToInt32 and gives 0.
            return value is DBNull ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static int? ToInt32NOrNull(this object value)
        {
            // Returns null only for DBNull. A plain null reference becomes 0.
            return value is DBNull ? (int?)null : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static string ToStringOrNull(this object value)
        {
            return value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static bool ToBoolean(this object value)
        {
            // A nonzero number gives true. A string converts only from "True" or "False", ignoring
            // case, and any other text throws FormatException.
            return value is not DBNull && Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }
    }
}
