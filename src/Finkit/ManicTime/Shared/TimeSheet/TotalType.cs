/*
 * Period kinds for totals, from day to year, numbered 0 through 3.
 */
namespace Finkit.ManicTime.Shared.TimeSheet
{
    public enum TotalType
    {
        Day = 0,
        Week = 1,
        Month = 2,
        Year = 3
    }
}
