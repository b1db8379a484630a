/*
 * Returns a source timeline's raw TextData string unchanged as its configuration JSON.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public static class SourceTimelineHelper
    {
        public static string GetSourceConfigurationJsonObject(SourceTimeline sourceTimeline)
        {
            return sourceTimeline.TextData;
        }
    }
}
