/*
 * Wraps a DynamicSettings object given at construction. Only subclasses can replace it later,
 * through the protected setter.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public class MemorySettingsSource
    {
        public MemorySettingsSource(DynamicSettings settings)
        {
            SettingsObject = settings;
        }

        public DynamicSettings SettingsObject { get; protected set; }
    }
}
