/*
 * Keeps a startup service alive until it is cancelled, then removes its registration when it is
 * stopped. StartAsync only waits, and StopAsync does the cleanup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Oblatix.ManicTime.Shared.StartupServices
{
    public class StartupServiceController
    {
        private readonly IStartupServiceRegistry startupServiceRegistry;

        public StartupServiceController(IStartupServiceRegistry startupServiceRegistry)
        {
            this.startupServiceRegistry = startupServiceRegistry;
        }

        public async Task<StartupServiceStartResult> StartAsync(CancellationToken cancellationToken)
        {
            try
            {
                // An infinite delay parks the task until the token fires, and the resulting
                // cancellation is swallowed so that shutdown still reports success.
                await Task.Delay(Timeout.Infinite, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }

            return StartupServiceStartResult.Success;
        }

        public Task StopAsync(TimeSpan timeout, CancellationToken cancellationToken)
        {
            // The timeout and token are not used, because unregistering is synchronous.
            startupServiceRegistry.Unregister();

            return Task.CompletedTask;
        }
    }
}
