/*
 * Works out the values a migrated timeline needs: view key, source address, schema name and plugin
 * properties. Defaults come from the source timeline. The lower-cased source uid then picks a
 * plugin helper that overwrites some of these out values, often after reading the timeline's
 * source configuration JSON. The calendar, ConnectWise, Time Doctor, Tempo and GitLab helpers fill
 * properties, and some of them also replace the view key. The server, tracker and Skype helpers
 * replace the address, view key or schema name instead. The returned bool is whatever the chosen
 * helper returns, or true when no case matches.
 */
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ConnectWise;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ExchangeCalendar;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Git;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.GoogleCalendar;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Jira;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.OutlookCalendar;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ServerTimeline;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.SkypeCalls;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.TimeDoctor;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Tracker;
using System.Collections.Generic;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins
{
    public static class TimelinePluginsHelper
    {
        public static bool MigrateTargetValues(SourceTimeline sourceTimeline, string timelineKey,
            MigrationInfo migrationInfo,
            out string viewTimelineKey,
            out string sourceAddress,
            out string schemaName,
            out Dictionary<string, object> properties)
        {
            // Defaults are set before the switch so every out value is assigned even when no case
            // matches or the chosen helper overwrites only some of them.
            viewTimelineKey = timelineKey;
            schemaName = sourceTimeline.GetSchemaName();

            // Stays null unless a plugin helper supplies properties, so callers must accept a null
            // dictionary.
            properties = null; 
            sourceAddress = sourceTimeline.GetSourceAddress();

            // The uid is lower-cased before the switch, so it is compared in lower case against
            // the tag constants.
            var sourceUid = sourceTimeline.GetUid().ToLower();
            switch(sourceUid)
            {
                // The out parameters are passed straight on, so this helper can overwrite the view
                // key and source address while schema name and properties keep the defaults set
                // above.
                case SourceTimeline.TAG_UID_ACTIVITY_TRACKER:
                {
                    return ServerTimelineHelper.MigrateTargetValues(sourceTimeline,
                        out viewTimelineKey,
                        out sourceAddress,
                        migrationInfo);
                }
                // Only the schema name is replaced; view key, address and properties keep their
                // defaults.
                case SourceTimeline.TAG_UID_CLIENT_TRACKER:
                {
                    return SourceTimelineTrackerHelper.MigrateSourceUri(out schemaName);
                }
                // The source configuration JSON is read only in the cases that need it, and here
                // the helper may replace the view key as well as fill properties.
                case SourceTimeline.TAG_UID_GOOGLE_CALENDAR:
                {
                    return GoogleCalendarHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out viewTimelineKey, out properties);
                }
                case SourceTimeline.TAG_UID_EXCHANGE_CALENDAR:
                {
                    return ExchangeCalendarHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out properties);
                }
                case SourceTimeline.TAG_UID_MICROSOFT_OFFICE_CALENDAR:
                {
                    return OutlookCalendarHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out properties);
                }
                case SourceTimeline.TAG_UID_CONNECT_WISE_TIMELINE:
                {
                    return SourceTimelineConnectWiseHelperHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out viewTimelineKey, out properties);
                }
                case SourceTimeline.TAG_UID_TIME_DOCTOR_TIMELINE:
                {
                    return SourceTimelineTimeDoctorHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out properties);
                }
                case SourceTimeline.TAG_UID_TEMPO_TIMELINE:
                {
                    return SourceTimelineTempoHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out viewTimelineKey, out properties);
                }
                case SourceTimeline.TAG_UID_GITLAB_TIMELINE:
                {
                    return SourceTimelineGitlabHelper.MigrateTargetValues(SourceTimelineHelper.GetSourceConfigurationJsonObject(sourceTimeline), out properties);
                }
                case SourceTimeline.TAG_UID_SKYPE_CALLS:
                {
                    return SkypeCallsHelper.MigrateTargetValues(out schemaName);
                }
            }

            // An unknown uid is not treated as an error: the defaults are kept and true is
            // returned.
            return true;
        }
    }
}
