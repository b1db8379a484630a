/*
 * Always reports success and sets the schema name to the fixed tracker schema string.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Tracker
{
    public static class SourceTimelineTrackerHelper
    {
        public static bool MigrateSourceUri(out string schemaName)
        {
            schemaName = "schema_tracker";
            return true;
        }
    }
}
