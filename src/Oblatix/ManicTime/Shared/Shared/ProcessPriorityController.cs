/*
 * Blocks until no other process has the current process's name, polling every 100 ms and disposing
 * each process object it checks. The current process is excluded by its id, and there is no
 * timeout.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Oblatix.ManicTime.Shared.Shared
{
    public static class ProcessPriorityController
    {
        public static void WaitForOtherProcesses()
        {
            using (var currentProcess = Process.GetCurrentProcess())
            {
                while (Process.GetProcessesByName(currentProcess.ProcessName).Count(process => { using (process) return process.Id != currentProcess.Id; }) > 0)
                    Thread.Sleep(100);
            }
        }
    }
}
