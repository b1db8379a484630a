/*
 * Tests that migrate source settings into target objects: export settings, recent searches and
 * server settings, each read from a throwaway old-format database. One test also saves through the
 * dependency container and reads the written row back with SQLite to check the stored JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ManicTime.Client.Win.Migrator;
using ManicTime.Client.Win.Migrator.Commands.Migrate;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Core;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.RecentSearch;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Xunit;

namespace Migrator.Tests
{
    public class MigrationTests
    {
        private static readonly CancellationToken None = CancellationToken.None;

        /// <summary>
        /// Starts a migration with an empty id map and no target timelines, so nothing is mapped in
        /// advance.
        /// </summary>
        private static MigrationInfo CreateMigrationInfo()
        {
            return new MigrationInfo(new MigrationHelper(new Dictionary<int, string>(), new TargetTimeline[0]));
        }

        [Fact]
        public void QuickBooksSettingsAreCopied()
        {
            // One settings row holds every export field as JSON, each with a distinct value so
            // that swapped fields would show.
            var reader = new SourceDatabaseReader(OldDatabase.Create(@"INSERT INTO DbSetting VALUES ('SourceQuickBooksExportSettings',
'{""IsValid"":true,""TimeType"":1,""ImportType"":2,""IsVisible"":true,""ItemRef"":""r"",""ItemName"":""i"",""TagName"":""t"",""SelectedDrId"":3,
""SelectedEmployeeId"":""e"",""SelectedVendorId"":""v"",""SelectedPropertyId"":""p"",""SelectedAccountingDate"":""2020-01-02T00:00:00"",""SelectedCustomerName"":""c""}');"), null);

            var settings = QuickBooksSettingsMigration.MigrateQuickBooksSettings(reader, None);

            Assert.Equal((true, 1, 2, true, "r", "i", "t", 3, "e", "v", "p", new DateTime(2020, 1, 2), "c"),
                (settings.IsValid, settings.TimeType, settings.ImportType, settings.IsVisible, settings.ItemRef, settings.ItemName, settings.TagName,
                 settings.SelectedDrId, settings.SelectedEmployeeId, settings.SelectedVendorId, settings.SelectedPropertyId, settings.SelectedAccountingDate.Value, settings.SelectedCustomerName));
            // Without the settings row, migration returns null rather than default settings.
            Assert.Null(QuickBooksSettingsMigration.MigrateQuickBooksSettings(new SourceDatabaseReader(OldDatabase.Create(""), null), None));
        }

        [Fact]
        public async Task RecentSearchesOnMappedTimelinesAreSavedInTheDocumentDatabase()
        {
            var reader = new SourceDatabaseReader(OldDatabase.Create(@"INSERT INTO DbSetting VALUES ('SourceRecentSearches',
'{""Searches"":[{""SearchText"":""kept"",""TimelineId"":1},{""SearchText"":""dropped"",""TimelineId"":2}]}');"), null);
            var migrationInfo = CreateMigrationInfo();
            // Only source timeline 1 is mapped, so the search on timeline 2 must be dropped.
            migrationInfo.TimelinesMap.Add(1, new TargetTimeline("target-key"));

            var recentSearches = RecentSearchesMigration.MigrateRecentSearches(reader, migrationInfo, None);

            // The kept search now refers to the key of the target timeline.
            Assert.Equal(new[] { ("kept", "target-key") }, recentSearches.Searches.Select(s => (s.SearchText, s.TimelineKey)));

            var dataDir = Directory.CreateTempSubdirectory().FullName;
            // Built from command-line style arguments, the container points at the temporary data
            // folder where Documents.db is expected.
            var container = ContainerFactory.CreateContainer(new[] { "block-synchronization", "dataDir", dataDir });
            await container.Resolve<RecentSearchesDatabase>().SaveAsync(recentSearches, None);

            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(dataDir, "Documents.db")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "SELECT Id, Document FROM RecentSearches";
                using (var row = command.ExecuteReader())
                {
                    // The saved document is one row with Id 1, whose JSON holds the single kept
                    // search.
                    Assert.True(row.Read());
                    Assert.Equal(1, row.GetInt64(0));
                    Assert.Equal("kept", JsonConvert.DeserializeObject<RecentSearches>(row.GetString(1)).Searches.Single().SearchText);
                }
            }
        }

        /// <summary>
        /// Servers 1, 2 and 3 have states 0, 0 and thirdState, and only server 2 can be primary. An
        /// active state (1) wins first, so (1,1) gives 3; otherwise the primary wins, so (1,0)
        /// gives 2; otherwise server 1 is chosen, so (0,0) gives 1.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 3)]
        [InlineData(1, 0, 2)]
        [InlineData(0, 0, 1)]
        public void ServersAreMigratedWithTheActiveOneChosenByStateThenPrimary(int secondIsPrimary, int thirdState, int expectedActiveId)
        {
            // Permissions attach timelines 10 and 11 to server 1, none to server 2 and timeline 11
            // to server 3; the three servers' approve types are 0, 1 and 2.
            var reader = new SourceDatabaseReader(OldDatabase.Create($@"
INSERT INTO DbTagSourceServer VALUES (1, 'One', 'https://1', 'token1', NULL, 0, 0, 0), (2, 'Two', 'https://2', 'token2', NULL, 1, 0, {secondIsPrimary}),
                                     (3, 'Three', 'https://3', 'token3', NULL, 2, {thirdState}, 0);
INSERT INTO DbTimeline VALUES (10, 0, 'Tags', 'ManicTime/Tags', 0, 'tk10', NULL, NULL, NULL), (11, 0, 'Calls', 'Skype-Calls', 0, 'tk11', NULL, NULL, NULL);
INSERT INTO DbServerPermission VALUES (1, 10, 0, NULL, NULL, 1), (2, 11, 0, NULL, NULL, 1), (3, 11, 0, NULL, NULL, 3);
INSERT INTO DbServer VALUES ('{{""ServerId"":1}}', 10);"), null);
            var migrationInfo = CreateMigrationInfo();

            var (activeId, servers) = ServerSettingsMigration.MigrateServerSettings(reader, new MigrationOptions(), migrationInfo, None);

            Assert.Equal(expectedActiveId, activeId);
            // Servers keep the source id order, each using its agent address as URL.
            Assert.Equal(new[] { "https://1", "https://2", "https://3" }, servers.Select(s => s.Url));
            // Approve types 0, 1 and 2 map to these three codes, in order.
            Assert.Equal(new[] { "Tsqp", "Tatg", "Tjko" }, servers.Select(s => s.ApproveTagsType));
            // Every server except the active one has synchronisation paused.
            Assert.Equal(new[] { 1, 2, 3 }.Select(id => id != expectedActiveId), servers.Select(s => s.IsSyncPaused));
            Assert.Equal("token1", servers[0].AccessToken);
            // Each timeline's schema name is schema_ plus its type key in lower case, and its home
            // is the timeline's global key.
            Assert.Equal(new[] { ("schema_manictime/tags", "tk10"), ("schema_skype-calls", "tk11") }, servers[0].Timelines.Select(t => (t.SchemaName, t.Home)));
            Assert.Empty(servers[1].Timelines);
            Assert.Equal(new[] { "tk11" }, servers[2].Timelines.Select(t => t.Home));
            // New server ids are recorded in the migration's id map under the source ids, and all
            // three are distinct.
            Assert.Equal(servers.Select(s => s.Id), new[] { 1, 2, 3 }.Select(id => migrationInfo.ServerIdsMap[id]));
            Assert.Equal(3, servers.Select(s => s.Id).Distinct().Count());
        }

        [Fact]
        public void NoServersGiveNoActiveServerAndNoSettings()
        {
            var (activeId, servers) = ServerSettingsMigration.MigrateServerSettings(
                new SourceDatabaseReader(OldDatabase.Create(""), null), new MigrationOptions(), CreateMigrationInfo(), None);

            // An empty database yields no active server id and an empty list.
            Assert.Null(activeId);
            Assert.Empty(servers);
        }
    }
}
