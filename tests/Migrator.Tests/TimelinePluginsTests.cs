/*
 * Tests how source timelines, given as a type name, a slash-separated source address and optional
 * JSON text data, are turned into a target schema name, view timeline key, source address and
 * snake_case property dictionary. Every case shares one MigrationInfo, so the server id and
 * timeline keys in the addresses below only resolve because of that setup. The first theory goes
 * through the dispatcher for each plugin type, the second checks server addresses the server
 * helper rejects, and the fact calls the helpers that take raw JSON directly.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Core;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.AutoTagTimeline;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ExchangeConversationHistoryCalls;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Moves;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ServerTimeline;
using Xunit;

namespace Migrator.Tests
{
    public class TimelinePluginsTests
    {
        /// <summary>
        /// Server id 7 maps to "server-plugin" and "view-key" is the only known target timeline, so
        /// "7/remote-key/x" becomes "server-plugin/remote-key" for activity trackers, while ids 8
        /// or "seven" have no mapping.
        /// </summary>
        private static readonly MigrationInfo MigrationInfo = new MigrationInfo(new MigrationHelper(
            new Dictionary<int, string> { { 7, "server-plugin" } }, new[] { new TargetTimeline("view-key") }));

        private static SourceTimeline CreateTimeline(string typeName, string sourceAddress, string textData = null)
        {
            // Every field except type name, address and text data is fixed, so each case varies
            // only in what the helpers read.
            return new SourceTimeline(1, typeName, "Timeline", 0, null, null, sourceAddress, 0, textData);
        }

        /// <summary>
        /// Schema names are "schema_" plus the lowercased type name. Only "Activity-Tracker" gets a
        /// rewritten address and the key "remote-key" from the second segment. Other types keep the
        /// address and the fallback "key" unless their JSON carries an id such as CalendarId,
        /// MemberIdentifier or WorkerKey.
        /// </summary>
        [Theory]
        [InlineData("Activity-Tracker", null, "schema_activity-tracker", "remote-key", "server-plugin/remote-key", null, null)]
        [InlineData("client-tracker", null, "schema_tracker", "key", "7/remote-key/x", null, null)]
        [InlineData("google-calendar", "{\"CalendarId\":\"calendar\",\"Summary\":\"Meeting\"}", "schema_google-calendar", "calendar", "7/remote-key/x", "title", "Meeting")]
        [InlineData("exchange-calendar", "{\"ClientData\":{\"Organizer\":\"Ann\"}}", "schema_exchange-calendar", "key", "7/remote-key/x", "organizer", "Ann")]
        [InlineData("microsoft-office-calendar", "{\"Location\":\"Room\"}", "schema_microsoft-office-calendar", "key", "7/remote-key/x", "location", "Room")]
        [InlineData("connect-wise", "{\"MemberIdentifier\":\"member\",\"Notes\":\"n\"}", "schema_connect-wise", "member", "7/remote-key/x", "notes", "n")]
        [InlineData("time-doctor", "{\"TaskName\":\"Task\"}", "schema_time-doctor", "key", "7/remote-key/x", "task", "Task")]
        [InlineData("tempo", "{\"WorkerKey\":\"worker\",\"IssueKey\":\"MT-1\"}", "schema_tempo", "worker", "7/remote-key/x", "issue_key", "MT-1")]
        [InlineData("gitlab", "{\"CommitMessage\":\"Fix\"}", "schema_gitlab", "key", "7/remote-key/x", "commit_message", "Fix")]
        [InlineData("skype-calls", null, "schema_skype-calls", "key", "7/remote-key/x", null, null)]
        [InlineData("ManicTime/Other", "{}", "schema_manictime/other", "key", "7/remote-key/x", null, null)]
        public void DispatcherMigratesEachPlugin(string typeName, string textData, string expectedSchemaName, string expectedViewTimelineKey,
            string expectedSourceAddress, string propertyName, string expectedPropertyValue)
        {
            // "key" is the fallback view timeline key, and every row must report success.
            Assert.True(TimelinePluginsHelper.MigrateTargetValues(CreateTimeline(typeName, "7/remote-key/x", textData), "key", MigrationInfo,
                out var viewTimelineKey, out var sourceAddress, out var schemaName, out var properties));

            Assert.Equal((expectedSchemaName, expectedViewTimelineKey, expectedSourceAddress), (schemaName, viewTimelineKey, sourceAddress));
            // A null properties dictionary is expected both for null text data (skype-calls) and
            // for "{}" (ManicTime/Other).
            Assert.Equal(propertyName == null, properties == null);
            if (propertyName != null)
                Assert.Equal(expectedPropertyValue, properties[propertyName]);
        }

        /// <summary>
        /// Rejected addresses: only two segments, a non-numeric id, and id 8, which has no mapping.
        /// "7/view-key/x" names an existing target timeline, so its key comes back even though the
        /// call still returns false.
        /// </summary>
        [Theory]
        [InlineData("7/remote-key", null)]
        [InlineData("seven/remote-key/x", null)]
        [InlineData("8/remote-key/x", null)]
        [InlineData("7/view-key/x", "view-key")]
        public void ServerTimelineAddressIsNotMigrated(string address, string expectedTimelineKey)
        {
            Assert.False(ServerTimelineHelper.MigrateTargetValues(CreateTimeline("activity-tracker", address), out var timelineKey, out var sourceAddress, MigrationInfo));

            // In every rejected case the source address comes back unchanged.
            Assert.Equal((expectedTimelineKey, address), (timelineKey, sourceAddress));
        }

        [Fact]
        public void HelpersOutsideTheDispatcherMigrateTheirValues()
        {
            MovesHelper.MigrateTargetValues("{\"Activity\":\"walking\",\"Place\":\"park\"}", out var moves);
            Assert.Equal(new Dictionary<string, object> { { "activity", "walking" }, { "place", "park" } }, moves);

            // With no location fields, the dictionary is expected to hold null cached_result and
            // actual_location and a default location_radius of 30.
            AutoTagTimelineHelper.MigrateTargetValues("{\"Activity\":\"a\"}", out var withoutEstimate);
            Assert.Equal(new Dictionary<string, object> { { "cached_result", null }, { "activity", "a" }, { "actual_location", null }, { "location_radius", 30 } }, withoutEstimate);

            // A supplied LocationRadius of 5 replaces the default 30, and the estimated-location
            // fields appear only when given.
            AutoTagTimelineHelper.MigrateTargetValues("{\"LocationRadius\":5,\"EstimatedLocationCenterLatitude\":1.5,\"EstimatedLocationCenterLongitude\":2.5," +
                "\"EstimatedLocation\":\"home\",\"EstimatedLocationAccuracy\":3.0}", out var withEstimate);
            Assert.Equal((5, 1.5, 2.5, "home", 3.0), (withEstimate["location_radius"], withEstimate["estimated_location_center_latitude"],
                withEstimate["estimated_location_center_longitude"], withEstimate["estimated_location"], withEstimate["estimated_location_accuracy"]));

            // The blank " " Subject is expected to be replaced by the conversation topic.
            ExchangeConversationHistoryCallsHelper.MigrateTargetValues("{\"Conversation\":{\"ConversationTopic\":\"Topic\",\"Subject\":\" \"}}", out var call);
            Assert.Equal(new Dictionary<string, object> { { "title", "Topic" }, { "subject", "Topic" } }, call);
        }
    }
}
