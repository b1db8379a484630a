/*
 * Writes errors to standard error and informational messages to standard output, without buffering
 * or levels.
 */
using System;
using System.Globalization;

namespace Oblatix.ManicTime.Shared.Shared
{
    public static class Log
    {
        public static void LogErrorMessageWithTimestamp(string message)
        {
            // The timestamp uses local time, millisecond precision and the invariant culture, so
            // it reads the same on every locale.
            Console.Error.WriteLine($"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)} {message}");
        }

        public static void LogInformationMessage(string message)
        {
            Console.WriteLine(message);
        }

        public static void LogProgramExecutionTime(Func<TimeSpan> getExecutionTime)
        {
            // The delegate is invoked only here, at the moment of logging.
            LogInformationMessage($"MigratorProcess: Program execution time: {getExecutionTime()}");
        }
    }
}
