/*
 * Declares an export settings storage class with no members.
 */
namespace Shared.Storage.QuickBooksSettings
{
    public class QuickBooksSettingsDatabase
    {
    }
}
