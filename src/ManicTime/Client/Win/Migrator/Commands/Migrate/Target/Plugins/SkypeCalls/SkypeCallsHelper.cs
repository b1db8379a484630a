/*
 * Supplies the fixed schema name for migrated Skype call timelines and always reports success.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.SkypeCalls
{
    public static class SkypeCallsHelper
    {
        public static bool MigrateTargetValues(out string schemaName)
        {
            schemaName = "schema_skype-calls";
            return true;
        }
    }
}
