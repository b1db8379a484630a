/*
 * Implements the snapshot interface through a constructor that takes global settings and keeps
 * nothing.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public class GlobalAppSettingsSnapshot : IGlobalAppSettingsSnapshot
    {
        public GlobalAppSettingsSnapshot(GlobalAppSettings globalAppSettings)
        {
        }
    }
}
