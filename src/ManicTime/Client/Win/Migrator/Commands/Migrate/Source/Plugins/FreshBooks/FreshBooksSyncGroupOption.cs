/*
 * Three day-and-tag grouping choices; DayTagNote, being zero, is what an unset field holds.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.FreshBooks
{
    public enum FreshBooksSyncGroupOption
    {
        DayTagNote = 0,
        DayTagCombinedNotes = 1,
        DayTagWithoutNotes = 2,
    }
}
