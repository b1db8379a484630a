/*
 * Three approval levels from None to Strict; None is zero, so it is the default.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server
{
    public enum ApproveServerTagsType
    {
        None = 0,
        Warn = 1,
        Strict = 2
    }
}
