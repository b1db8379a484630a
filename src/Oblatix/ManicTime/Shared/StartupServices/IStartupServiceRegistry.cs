/*
 * Contract for keeping and removing a process's startup heartbeat.
 */
namespace Oblatix.ManicTime.Shared.StartupServices
{
    public interface IStartupServiceRegistry
    {
        void Ping();

        void Unregister();
    }
}
