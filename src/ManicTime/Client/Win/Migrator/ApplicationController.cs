/*
 * Runs the migrator process for its one supported command. The parsed command is checked first,
 * and only "block-synchronization" goes on to start the startup service controller. The start
 * result becomes the exit code, 0 for success and 1 otherwise. The controller is stopped
 * afterwards whether starting succeeded, failed or threw.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ManicTime.Client.Win.Migrator.CommandLineParsing;
using Oblatix.ManicTime.Shared.Shared;
using Oblatix.ManicTime.Shared.StartupServices;

namespace ManicTime.Client.Win.Migrator
{
    public class ApplicationController
    {
        private readonly StartupServiceController startupServiceController;
        private readonly CommandLineParserResult commandLineParserResult;
        private readonly IStartupServiceRegistry startupServiceRegistry;

        public ApplicationController(StartupServiceController startupServiceController,
            CommandLineParserResult commandLineParserResult, IStartupServiceRegistry startupServiceRegistry)
        {
            this.startupServiceController = startupServiceController;
            this.commandLineParserResult = commandLineParserResult;
            this.startupServiceRegistry = startupServiceRegistry;
        }

        public async Task<int> RunAsync(CancellationToken cancellationToken)
        {
            if (commandLineParserResult.Command == "block-synchronization")
            {
                StartupServiceRegistry.StartPing(startupServiceRegistry);
            }
            else
            {
                // Any other command returns 1 at once, so nothing is started and StopAsync is
                // never called.
                Log.LogErrorMessageWithTimestamp("MigratorProcess: Unsupported command: " + commandLineParserResult.Command);

                return 1;
            }

            try
            {
                var startResult = await startupServiceController.StartAsync(cancellationToken).ConfigureAwait(false);

                return startResult == StartupServiceStartResult.Success ? 0 : 1;
            }
            finally
            {
                // Errors while stopping are logged and swallowed, so they never replace the start
                // result or an exception already thrown by StartAsync, which still reaches the
                // caller.
                try
                {
                    await startupServiceController.StopAsync(TimeSpan.FromSeconds(5), cancellationToken).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    Log.LogErrorMessageWithTimestamp(e.ToString());
                }
            }
        }
    }
}
