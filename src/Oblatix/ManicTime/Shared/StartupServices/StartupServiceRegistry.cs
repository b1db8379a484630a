/*
 * Signals that a process is alive by rewriting a heartbeat file with its process id and a UTC
 * timestamp every five seconds. Unregister deletes the file, and afterwards Ping does nothing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Oblatix.ManicTime.Shared.StartupServices
{
    public class StartupServiceRegistry : IStartupServiceRegistry
    {
        private static readonly TimeSpan PingInterval = TimeSpan.FromSeconds(5);

        /// <summary>
        /// The timer is held in a static field so that it stays referenced and is not
        /// garbage-collected. A second StartPing replaces the reference.
        /// </summary>
        private static Timer pingTimer;

        private readonly string heartbeatFileName;
        private readonly object syncRoot = new object();
        private bool unregistered;

        public StartupServiceRegistry(string heartbeatFileName)
        {
            this.heartbeatFileName = heartbeatFileName;
        }

        public static void StartPing(IStartupServiceRegistry startupServiceRegistry)
        {
            // The file is written once immediately, because the timer's first tick comes only
            // after one full interval.
            startupServiceRegistry.Ping();

            pingTimer = new Timer(_ => startupServiceRegistry.Ping(), null, PingInterval, PingInterval);
        }

        public void Ping()
        {
            lock (syncRoot)
            {
                // The check under the lock stops a timer tick that races with Unregister from
                // recreating the deleted file.
                if (!unregistered)
                    File.WriteAllText(heartbeatFileName,
                        $"{Environment.ProcessId} {DateTime.UtcNow.ToString("O", CultureInfo.InvariantCulture)}");
            }
        }

        public void Unregister()
        {
            lock (syncRoot)
            {
                unregistered = true;
                File.Delete(heartbeatFileName);
            }
        }
    }
}
