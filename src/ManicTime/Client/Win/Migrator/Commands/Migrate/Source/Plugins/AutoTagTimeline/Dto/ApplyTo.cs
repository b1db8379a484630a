/*
 * Lists three targets, All, Selected and NotSelected, with explicit integer values.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.AutoTagTimeline.Dto
{
    public enum ApplyTo
    {
        All = 0,
        Selected = 1,
        NotSelected = 2
    }
}
