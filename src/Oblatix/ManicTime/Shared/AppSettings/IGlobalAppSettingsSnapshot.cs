/*
 * Declares an interface with no members, so any class may implement it.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public interface IGlobalAppSettingsSnapshot
    {
    }
}
