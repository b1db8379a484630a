/*
 * Tests that the source reader maps each old table and settings document to its objects: columns
 * to properties, null handling, integer flags to booleans, ordering and key lookups. Every test
 * builds its own database through the helper that writes the old schema, and the last test checks
 * the password when opening.
 */
using System;
using System.Linq;
using System.Threading;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Migrator.Tests
{
    public class SourceDatabaseReaderTests
    {
        /// <summary>
        /// Shorthand for the token passed to every reader call.
        /// </summary>
        private static readonly CancellationToken None = CancellationToken.None;

        [Fact]
        public void ReadsTables()
        {
            // Two timelines, folders split across them, and groups, group lists and activities
            // referring to those ids.
            var reader = new SourceDatabaseReader(OldDatabase.Create(@"
INSERT INTO DbTimeline VALUES (1, 0, 'Computer usage', 'ManicTime/ComputerUsage', 3, 'tk1', '2020-01-01', NULL, 'device'),
                              (2, 1, 'Tags', 'ManicTime/Tags', 4, 'tk2', NULL, NULL, NULL);
INSERT INTO DbFolder VALUES (10, 'Work', 0, 'fk10', 2), (11, 'Home', 10, 'fk''11', 2), (12, 'Other', 0, 'fk12', 1);
INSERT INTO DbGroup VALUES (20, 10, 'Project', 'Red', 'red', 16711680, 'gk20', 'dk20', 1, 0), (21, 11, 'Garden', NULL, NULL, NULL, 'gk21', NULL, 0, 1);
INSERT INTO DbTagGroupList VALUES (30, 10, 'Project, Garden', 'glk30'), (31, 10, 'Empty', 'glk31');
INSERT INTO DbTagGroupTagGroupList VALUES (30, 21, 2), (30, 20, 1);
INSERT INTO DbActivity VALUES (40, 0, 100, 200, 'Project', 'note', 'ak40', 2, 60), (41, 40, 200, 300, NULL, NULL, 'ak41', 2, -120),
                              (42, 0, 0, 1, NULL, NULL, 'ak42', 1, 0);"), null);

            var timelines = reader.GetTimelines(None).ToArray();
            // Both timelines come back, in stored order.
            Assert.Equal(new[] { 1, 2 }, timelines.Select(t => t.TimelineId));
            var first = timelines[0];
            // Columns map one to one: the start stays as stored text, a null end stays null, and
            // parent 0 stays 0.
            Assert.Equal(("Computer usage", "ManicTime/ComputerUsage", 3, "tk1", "2020-01-01", null, 0, "device"),
                (first.DisplayName, first.TypeName, first.Type, first.GlobalKey, first.StartDateTime, first.EndDateTime, first.ParentId, first.ActiveDeviceGlobalKey));
            Assert.Equal(1, timelines[1].ParentId);

            // Folders are filtered by timeline, so folder 12, which belongs to timeline 1, is
            // excluded.
            Assert.Equal(new[] { "Work", "Home" }, reader.GetFolders(2, None).Select(f => f.DisplayName));
            Assert.Equal(new[] { 11, 12 }, reader.GetFolders(new[] { 11, 12 }, None).Select(f => f.FolderId));
            // Lookup by key must match a key holding a single quote, written doubled in the
            // insert, so the quote must survive the lookup.
            var folder = reader.GetFolders(new[] { "fk'11" }, None).Single();
            Assert.Equal((11, "Home", 10, "fk'11"), (folder.FolderId, folder.DisplayName, folder.ParentId, folder.Key));

            var group = reader.GetGroups(new[] { 20 }, None).Single();
            // Colour fields come from three columns: COLORNAME gives ColorName, COLOR gives the
            // raw name and COLORRGB gives the number; hidden and favourite flags 1 and 0 become
            // true and false.
            Assert.Equal((20, "Project", 10, "red", "Red", 16711680, "gk20", "dk20", true, false),
                (group.GroupId, group.DisplayName, group.FolderId, group.ColorName, group.RawColorName, group.Color, group.Key, group.TagDefaultKey, group.IsHidden, group.IsFavorite));
            var withoutFolder = group.WithoutFolder();
            // WithoutFolder clears only the folder id and keeps the colour, default key and flags.
            Assert.Equal((null, "red", "Red", "dk20", true, false),
                (withoutFolder.FolderId, withoutFolder.ColorName, withoutFolder.RawColorName, withoutFolder.TagDefaultKey, withoutFolder.IsHidden, withoutFolder.IsFavorite));
            var garden = reader.GetGroups(new[] { "gk21" }, None).Single();
            // A null RGB value reads as 0, and a null colour name stays null.
            Assert.Equal((21, 0, null, true), (garden.GroupId, garden.Color, garden.ColorName, garden.IsFavorite));

            var groupList = reader.GetGroupLists(new[] { 30 }, None).Single();
            Assert.Equal((30, 10, "Project, Garden", "glk30"), (groupList.GroupListId, groupList.FolderId, groupList.Name, groupList.GlobalKey));
            // Group ids follow POSITION, not insert order, so positions 1 and 2 give 20 then 21.
            Assert.Equal(new[] { 20, 21 }, groupList.GroupIds);
            // A list with no membership rows still appears, with no group ids.
            Assert.Empty(reader.GetGroupLists(new[] { 31 }, None).Single().GroupIds);

            // Activity 42 is on timeline 1, so timeline 2 counts two activities.
            Assert.Equal(2, reader.CountActivities(2, None));
            var activities = reader.GetActivities(2, None).ToArray();
            Assert.Equal(new[] { 40, 41 }, activities.Select(a => a.ActivityId));
            var activity = activities[1];
            // Child activity 41 keeps parent 40 and an offset of -120 minutes; NOTE becomes
            // Annotation, and null tags and note stay null.
            Assert.Equal(("ak41", 200, 300, null, null, 40, -120, 2),
                (activity.Guid, activity.StartLocalTime, activity.EndLocalTime, activity.Tags, activity.Annotation, activity.ParentId, activity.UtcOffsetMinutes, activity.TimelineId));
        }

        [Fact]
        public void ReadsSettingDocumentsAndNullWhereAKeyIsAbsent()
        {
            // Each setting is a JSON document stored under its own key in the settings table.
            var reader = new SourceDatabaseReader(OldDatabase.Create(@"
INSERT INTO DbSetting VALUES
 ('DatabaseVersion', '{""DatabaseId"":""db1"",""InstanceName"":""Main"",""IsDefaultInstanceName"":true}'),
 ('PinnedTags', '{""PinnedTagItems"":[{""Tags"":[""a"",""b""]},{""Tags"":[""c""]}]}'),
 ('SourceLastActiveTagController', '{""ControllerName"":""Stopwatch""}'),
 ('SourceLastStopwatchTag', '{""LastTags"":[""s""],""LastNotes"":""sn""}'),
 ('SourceLastTimerDurations', '{""LastTimerDurationList"":[{""Key"":""t"",""Value"":""00:25:00""}]}'),
 ('LastPomodoroTag', '{""LastWorkTags"":[""w""],""LastBreakNotes"":""b""}'),
 ('SourceRecentSearches', '{""Searches"":[{""SearchText"":""x"",""TimelineId"":2}]}'),
 ('SourceQuickBooksExportSettings', '{""IsValid"":true,""ItemName"":""Item""}');"), null);

            var settings = reader.GetDatabaseSettings(None);
            Assert.Equal(("db1", "Main", true), (settings.DatabaseId, settings.InstanceName, settings.IsDefaultInstanceName));
            // Each pinned item keeps its tag list in order.
            Assert.Equal(new[] { "a,b", "c" }, reader.GetPinnedTags(None).Select(p => string.Join(",", p.Tags)));
            Assert.Equal("Stopwatch", reader.GetLastActiveTagController(None).ControllerName);
            Assert.Equal("sn", reader.GetLastStopwatchTag(None).LastNotes);
            // The duration text 00:25:00 parses to 25 minutes.
            Assert.Equal(TimeSpan.FromMinutes(25), reader.GetLastTimerDurations(None).LastTimerDurationList.Single().Value);
            Assert.Equal(new[] { "w" }, reader.GetLastPomodoroTag(None).LastWorkTags);
            Assert.Equal(2, reader.GetRecentSearches(None).Searches.Single().TimelineId);
            Assert.Equal("Item", reader.GetQuickBooksExportSettings(None).ItemName);

            // In a database without setting rows, each absent key gives null, not an empty object.
            var empty = new SourceDatabaseReader(OldDatabase.Create(""), null);
            Assert.Null(empty.GetDatabaseSettings(None));
            Assert.Null(empty.GetPinnedTags(None));
            Assert.Null(empty.GetRecentSearches(None));
        }

        [Fact]
        public void ReadsDocumentsStatisticsServersAndSequences()
        {
            // One or two rows for each document and statistics table, plus one sequence row.
            var reader = new SourceDatabaseReader(OldDatabase.Create(@"
INSERT INTO DbTimeSheet VALUES ('{""Name"":""Week"",""TotalByViewSave"":1}'), ('{""Name"":""Month""}');
INSERT INTO DbTagShortcut VALUES ('{""Key"":""k"",""TagGroups"":[""a""]}');
INSERT INTO DbTagSourceInstance VALUES ('{""Name"":""Jira""}', 2), ('{""Name"":""Csv""}', NULL);
INSERT INTO DbTagSourceInstanceCache VALUES ('{""TagSourceInstanceId"":5}', 2);
INSERT INTO DbGroupStatistics VALUES (2, 3600);
INSERT INTO DbTopStatistics VALUES (2, 1, 'p', 1, 'v1');
INSERT INTO DbGroupStatisticsGroup VALUES (2, 20, 21, 60);
INSERT INTO DbStatistics VALUES (2, 'f', 's', 90, 'v2', 'l', 3, 4, 0);
INSERT INTO DbStatisticsGroup VALUES (7, 8, 0, 21, 'h', 10, 20, 'Work', 'Project', 'Tag', 5, 30, 1);
INSERT INTO DbTagSourceServer VALUES (1, 'Main', 'https://server', 'token', '2020', 2, 1, 0), (2, 'Other', 'https://other', NULL, NULL, 0, 0, 1);
INSERT INTO DbServer VALUES ('{""ServerId"":1}', 2);
INSERT INTO DbServerPermission VALUES (3, 2, 77, 'read', 'https://server/t', 1);
INSERT INTO DbFreshBooksExportDaily VALUES ('{""ProjectId"":""p""}', 'id1', 't2');
INSERT INTO DbSequence VALUES ('Activity', 42);"), null);

            // Timesheet documents come back in stored order.
            Assert.Equal(new[] { "Week", "Month" }, reader.GetTimesheets(None).Select(t => t.Name));
            // The shortcut key is read as a character from a one-letter string.
            Assert.Equal('k', reader.GetTagShortcuts(None).Single().Key);
            // A null timeline id stays null rather than becoming 0.
            Assert.Equal(new int?[] { 2, null }, reader.GetTagSourceInstanceDocuments(None).Select(d => d.TimelineId));
            var cache = reader.GetTagSourceInstanceCacheDocuments(None).Single();
            // The instance id comes from the JSON document and the timeline id from its column.
            Assert.Equal((5, (int?)2), (cache.TagSourceInstanceId, cache.TimelineId));

            var groupStatistics = reader.GetGroupStatistics(None).Single();
            Assert.Equal((2, 3600), (groupStatistics.TimelineId, groupStatistics.TotalDuration));
            var top = reader.GetTopStatistics(None).Single();
            // COMPLETE 1 reads as true.
            Assert.Equal((2, 1, "p", true, "v1"), (top.TimelineId, top.LayoutType, top.Projection, top.Complete, top.Version));
            var groupStatisticsGroup = reader.GetGroupStatisticsGroup(None).Single();
            Assert.Equal((2, 20, 21, 60), (groupStatisticsGroup.TimelineId, groupStatisticsGroup.TagGroupId, groupStatisticsGroup.TagId, groupStatisticsGroup.Duration));
            var statistics = reader.GetStatistics(None).Single();
            // INCOMPLETE 0 reads as false here, while INCOMPLETE 1 in the statistics group reads
            // as true.
            Assert.Equal((2, "f", "s", 90, "v2", "l", 3, 4, false),
                (statistics.TimelineId, statistics.Filter, statistics.State, statistics.TotalDuration, statistics.Version, statistics.ListData, statistics.Loaded, statistics.Loading, statistics.Incomplete));
            var statisticsGroup = reader.GetStatisticsGroups(None).Single();
            Assert.Equal((7, 8, 21, "h", 10, 20, "Work", "Project", "Tag", 5, 30, true),
                (statisticsGroup.Id, statisticsGroup.StatisticsId, statisticsGroup.TagId, statisticsGroup.TagsHash, statisticsGroup.FolderId, statisticsGroup.TagGroupId,
                 statisticsGroup.FolderName, statisticsGroup.TagGroupName, statisticsGroup.TagName, statisticsGroup.ImageIndex, statisticsGroup.BestDuration, statisticsGroup.Incomplete));

            var servers = reader.GetServers(None).ToArray();
            Assert.Equal(2, servers.Length);
            // Approve type 2 reads as Strict and state 1 as Active, and ISPRIMARY 0 and 1 become
            // false and true.
            Assert.Equal((1, "Main", "https://server", "token", "2020", ApproveServerTagsType.Strict, SourceServerState.Active, false),
                (servers[0].Id, servers[0].Name, servers[0].AgentAddress, servers[0].AgentToken, servers[0].TagSettingsUpdated, servers[0].ApproveServerTagsType, servers[0].State, servers[0].IsPrimary));
            Assert.True(servers[1].IsPrimary);
            var document = reader.GetServerDocuments(None).Single();
            // The server id comes from the document's JSON and the timeline id from its column.
            Assert.Equal((1, 2), (document.ServerId, document.TimelineId));
            var share = reader.GetTimelineShares(None).Single();
            Assert.Equal((3, 2, 77, "read", "https://server/t", 1), (share.Id, share.TimelineId, share.Token, share.Access, share.Url, share.ServerId));
            var freshBooks = reader.GetFreshBooksDailyTimeEntryPerProjectDocuments(None).Single();
            // The project id comes from the JSON, and the identifier and timeline id are read as
            // text columns.
            Assert.Equal(("p", "id1", "t2"), (freshBooks.ProjectId, freshBooks.Identifier, freshBooks.TimelineId));

            Assert.Equal(42, reader.GetSequenceValue("Activity", None));
            // A missing sequence name gives null rather than zero.
            Assert.Null(reader.GetSequenceValue("Missing", None));
        }

        [Fact]
        public void OpensOnlyWithTheDatabasePassword()
        {
            // The password table holds a value containing a double quote, which the correct
            // password must match exactly.
            var path = OldDatabase.Create(@"CREATE TABLE SqlCePassword (Password); INSERT INTO SqlCePassword VALUES ('se""cret');");

            new SourceDatabaseReader(path, "se\"cret").AssertPassword(None);
            // A wrong or null password fails with SqliteException, and so does a path with no
            // file.
            Assert.Throws<SqliteException>(() => new SourceDatabaseReader(path, "wrong").AssertPassword(None));
            Assert.Throws<SqliteException>(() => new SourceDatabaseReader(path, null).AssertPassword(None));
            Assert.Throws<SqliteException>(() => new SourceDatabaseReader(path + ".missing", null).AssertPassword(None));
        }
    }
}
