/*
 * Detects and removes the NTFS Zone.Identifier alternate data stream, which Windows attaches to
 * downloaded files to mark them as coming from another zone.
 */
using System.IO;

namespace Oblatix.ManicTime.Shared.Shared
{
    public static class FileUnblocker
    {
        private const string ZoneIdentifierStream = ":Zone.Identifier";

        public static bool IsBlocked(string fileName)
        {
            return File.Exists(fileName + ZoneIdentifierStream);
        }

        public static void Unblock(string fileName)
        {
            // File.Delete does not throw when the stream is absent, so this also works on an
            // unblocked file.
            File.Delete(fileName + ZoneIdentifierStream);
        }
    }
}
