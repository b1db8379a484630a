/*
 * Names three auto-tag kinds; Regular is zero, so it is the enum's default value.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.AutoTagTimeline.Dto
{
    public enum AutoTagType
    {
        Regular = 0,
        Absorb = 1,
        Append = 2,
    }
}
