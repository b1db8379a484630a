/*
 * Three rounding directions with fixed numeric values 0, 1 and 2.
 */
namespace Finkit.ManicTime.Shared.TimeSheet
{
    public enum RoundingOption
    {
        Nearest = 0,
        Up = 1,
        Down = 2
    }
}
