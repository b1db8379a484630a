/*
 * Declares a class implementing the string protector interface, with no members of its own.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public class DpapiStringProtector : IStringProtector
    {
    }
}
