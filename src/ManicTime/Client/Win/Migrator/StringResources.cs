/*
 * Maps two fixed numeric ids to display strings.
 */
using System.Collections.Generic;

namespace ManicTime.Client.Win.Migrator
{
    public static class StringResources
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 19055, "Files" },
            { 19097, "Web sites" }
        };

        public static string Lookup(int id)
        {
            // Throws KeyNotFoundException for any id not in the table. There is no fallback text.
            return Strings[id];
        }
    }
}
