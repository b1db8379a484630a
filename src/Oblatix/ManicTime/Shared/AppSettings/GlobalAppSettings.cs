/*
 * Declares a global settings class with no members or state.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public class GlobalAppSettings
    {
    }
}
