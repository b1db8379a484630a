/*
 * Holds one shared constant, the slash used as a timeline id separator.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate
{
    public static class TimelineId
    {
        public const string SEPARATOR = "/";
    }
}
