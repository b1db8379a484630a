/*
 * Entry point of the migrator process. It hooks assembly resolution and Ctrl+C, builds the Autofac
 * container from the arguments and runs ApplicationController, with Main blocking on the result.
 * Exit codes are 0 or 1 from the controller, and -1 for any exception while building the container
 * or running. After the run, the elapsed time and exit code are logged before waiting on other
 * processes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ManicTime.Client.Win.Migrator;
using Oblatix.ManicTime.Shared.Shared;

internal class Program
{
    private static readonly Stopwatch programExecutionTimeStopwatch = Stopwatch.StartNew();
    private static bool disableStopwatchMeasuring;

    // An explicit static constructor drops beforefieldinit: the stopwatch starts with Main, not at its first read on exit.
    static Program()
    {
    }

    private static int Main(string[] args)
    {
        AppDomain.CurrentDomain.AssemblyResolve += HandleAssemblyResolving;

        var cancellationTokenSource = new CancellationTokenSource();

        void OnCancelKeyPress(object sender, ConsoleCancelEventArgs eventArgs)
        {
            // Marking the event cancelled keeps the process alive, so the running work sees the
            // cancelled token and can still reach its cleanup.
            eventArgs.Cancel = true;

            cancellationTokenSource.Cancel();
        }

        Console.CancelKeyPress += OnCancelKeyPress;

        var exitCode = RunAsync(args, cancellationTokenSource.Token).Result;

        if (!disableStopwatchMeasuring)
        {
            Log.LogProgramExecutionTime(() => programExecutionTimeStopwatch.Elapsed);

            Log.LogInformationMessage($"MigratorProcess: Used exit code: {exitCode}");

            ProcessPriorityController.WaitForOtherProcesses();
        }

        return exitCode;
    }

    private static async Task<int> RunAsync(string[] args, CancellationToken cancellationToken)
    {
        try
        {
            var container = ContainerFactory.CreateContainer(args);

            return await container.Resolve<ApplicationController>().RunAsync(cancellationToken).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            Log.LogErrorMessageWithTimestamp($"MigratorProcess: Unexpected error occured while migrating data: {e}");

            return -1;
        }
    }

    private static Assembly HandleAssemblyResolving(object sender, ResolveEventArgs args)
    {
        try
        {
            // Only Interop.WIA names are handled here; returning null for anything else lets the
            // normal resolution failure go ahead.
            return args.Name.StartsWith("Interop.WIA") ? LoadWiaAssembly() : null;
        }
        catch (Exception e)
        {
            var errorInfo = $"MigratorProcess: Error while resolving assembly. args.Name: \"{args.Name}\", " +
                            $"args.RequestingAssembly.FullName: \"{args.RequestingAssembly?.FullName}\"; {e}";

            Log.LogErrorMessageWithTimestamp(errorInfo);

            return null;
        }
    }

    private static Assembly LoadWiaAssembly()
    {
        // The assembly is looked up in bin\Interop under the application base directory. A missing
        // file throws, which the resolving handler logs and turns into null.
        var executeableDirectory = Path.Combine(AppContext.BaseDirectory, "bin", "Interop");

        var wiaInfo = new FileInfo(Path.Combine(executeableDirectory, "Interop.WIA.dll"));

        if (wiaInfo.Exists == false)
        {
            throw new FileNotFoundException(wiaInfo.FullName);
        }

        if (FileUnblocker.IsBlocked(wiaInfo.FullName))
        {
            FileUnblocker.Unblock(wiaInfo.FullName);
        }

        return Assembly.LoadFile(wiaInfo.FullName);
    }
}
