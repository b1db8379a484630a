/*
 * Declares a settings class with no members, so instances carry no data.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public class DynamicSettings
    {
    }
}
