/*
 * Declares a protector interface with no members for implementers to satisfy.
 */
namespace Oblatix.ManicTime.Shared.AppSettings
{
    public interface IStringProtector
    {
    }
}
