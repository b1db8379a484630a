/*
 * Times a named block of code and writes the elapsed time to standard output through Log when the
 * profiler is disposed. Profiling is switched on and off globally by the static IsEnabled flag.
 */
using System;
using System.Diagnostics;
using Oblatix.ManicTime.Shared.Shared;

namespace Oblatix.ManicTime.Shared.Database
{
    public class Profiler : IDisposable
    {
        private readonly string name;
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();

        private Profiler(string name)
        {
            this.name = name;
        }

        public static bool IsEnabled { get; set; }

        public static Profiler Start(string name)
        {
            // When disabled this returns null, which a using statement accepts, so callers need no
            // separate check.
            return IsEnabled ? new Profiler(name) : null;
        }

        public void Dispose()
        {
            // The elapsed time runs from construction, because the stopwatch field starts when the
            // object is created.
            Log.LogInformationMessage($"Profiler: {name} took {stopwatch.Elapsed}");
        }
    }
}
