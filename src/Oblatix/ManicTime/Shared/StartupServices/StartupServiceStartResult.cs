/*
 * Lists the two outcomes of starting a startup service: success or failure.
 */
namespace Oblatix.ManicTime.Shared.StartupServices
{
    public enum StartupServiceStartResult
    {
        Success,
        Failed
    }
}
