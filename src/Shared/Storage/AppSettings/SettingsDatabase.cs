/*
 * Declares a settings storage class with no members or state.
 */
namespace Shared.Storage.AppSettings
{
    public class SettingsDatabase
    {
    }
}
