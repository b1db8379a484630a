/*
 * Lists fifteen date-range choices numbered 0 through 14 with no gaps, each value set explicitly.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets
{
    public enum SourceDateRangeType
    {
        /// <summary>
        /// Being zero, Today is what an unset field of this type reads as.
        /// </summary>
        Today = 0,
        Week = 1,
        Month = 2,
        Year = 3,
        WeekToDate = 4,
        MonthToDate = 5,
        YearToDate = 6,
        PreviousWeek = 7,
        PreviousMonth = 8,
        PreviousYear = 9,
        Last7Days = 10,
        Last30Days = 11,
        LastYear = 12,
        Custom = 13,
        MaxRange = 14
    }
}
