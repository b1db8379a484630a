/*
 * Reads a SQL Server Compact database file, with or without a password, and turns its tables and
 * stored JSON setting documents into source objects for migration. The constructor builds one
 * connection string, and every public method reuses it by opening its own connection through
 * OpenConnection and disposing it when done. Methods that return sequences are iterators, so their
 * connection opens only when enumeration starts and stays open until the caller finishes or
 * disposes the enumerator. Table names in the SQL come from nameof over the Db types, and setting
 * keys come from nameof over source types or from literals. Columns are mapped to objects by their
 * position in each SELECT.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using System.Threading;
using Oblatix.ManicTime.Shared.Database;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.ActiveTag;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.PinnedTags;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.RecentSearch;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.TagShortcuts;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets;
using Newtonsoft.Json;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.FreshBooks;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.TagSource;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.QuickBooksExport;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    /// <summary>
    /// Has no state besides the connection string, so it opens no connection until a method is
    /// called and keeps none open between calls.
    /// </summary>
    public class SourceDatabaseReader
    {
        /// <summary>
        /// Set once in the constructor and passed to every new SqlCeConnection, so all reads hit
        /// the same file with the same password.
        /// </summary>
        private readonly string _connectionString;

        public SourceDatabaseReader(string databasePath, string databasePassword)
        {
            // A null or empty password leaves the Password part out entirely. Otherwise the
            // password is wrapped in double quotes with each embedded double quote doubled, so
            // ab"c becomes ;Password="ab""c".
            var cryptPassword = string.IsNullOrEmpty(databasePassword)
                ? string.Empty
                : $";Password=\"{databasePassword.Replace("\"", "\"\"")}\"";

            // For a path C:\data\db.sdf and password p this gives Data
            // Source=C:\data\db.sdf;Password="p". The path is inserted as given.
            _connectionString = $"Data Source={databasePath}{cryptPassword}";
        }

        /// <summary>
        /// Reads one JSON value from the settings table and deserializes it. Returns null when the
        /// query gives back a null scalar, which is how the code treats a missing setting row.
        /// </summary>
        public SourceDatabaseSettings GetDatabaseSettings(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetDatabaseSettings)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // nameof(DbSetting) supplies the table name and nameof(DatabaseVersion) supplies
                // the key text. Renaming either type therefore changes the SQL, not just the C#
                // code. WITH(NOLOCK) reads without taking shared locks.
                var sql =
                    $@"
SELECT VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = '{nameof(DatabaseVersion)}'";

                var json = source.ExecuteScalar<string>(sql);

                // The shared JsonSerializerSettingsHelper.Settings is used here and for every
                // other document this class deserializes, so all of them follow the same
                // serializer rules.
                return json == null ? null : JsonConvert.DeserializeObject<SourceDatabaseSettings>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Streams every timeline row with no filter. Because this is an iterator, nothing runs,
        /// not even the connection open or the first cancellation check, until the caller starts
        /// enumerating.
        /// </summary>
        public IEnumerable<SourceTimeline> GetTimelines(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTimelines)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The commented-out columns are not part of the result. Only the nine active
                // columns count, at indexes 0 to 8, and the row mapping below relies on exactly
                // that order.
                var sql =
                    $@"
SELECT t.ID,
       t.PARENTID,
       t.NAME,
       t.DEFAULTKEY,
       t.TIMELINETYPE,
       t.GLOBALKEY,
       t.STARTDATETIME,
       t.ENDDATETIME,
       t.ACTIVEDEVICEGLOBALKEY
       --,t.ISFAVORITE
       --,t.PARENTID
FROM {nameof(DbTimeline)} t WITH(NOLOCK)";

                // Cancellation is checked before each row is yielded. Stopping mid-stream throws
                // OperationCanceledException, and the using blocks then dispose the connection.
                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // Named arguments are matched to SELECT positions, not to argument order. For
                    // example, ParentId comes from index 1 even though it is passed near the end.
                    // Adding or removing a column in the SELECT means renumbering these indexes.
                    yield return new SourceTimeline(
                        Id: row[0].ToInt32(),
                        Name: row[2].ToStringOrNull(),
                        DefaultKey: row[3].ToStringOrNull(),
                        Type: row[4].ToInt32(),
                        GlobalKey: row[5].ToStringOrNull(),
                        StartDateTime: row[6].ToStringOrNull(),
                        EndDateTime: row[7].ToStringOrNull(),
                        ParentId: row[1].ToInt32(),
                        ActiveDeviceGlobalKey: row[8].ToStringOrNull()
                        );
                }
            }
        }

        /// <summary>
        /// Returns the folders that belong to one timeline.
        /// </summary>
        public IEnumerable<SourceFolder> GetFolders(int timelineId, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetFolders)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // timelineId is an int, so interpolating it can only put digits and an optional
                // minus sign into the SQL.
                var sql =
                    $@"
SELECT f.ID,
       f.NAME,
       f.PARENTID,
       f.GLOBALKEY
FROM {nameof(DbFolder)} f WITH(NOLOCK)
WHERE f.TIMELINEID = {timelineId}";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceFolder(
                        Id: row[0].ToInt32(),
                        Name: row[1].ToStringOrNull(),
                        ParentId: row[2].ToInt32(),
                        GlobalKey: row[3].ToStringOrNull());
                }
            }
        }

        /// <summary>
        /// Looks folders up by numeric id. The ids are joined with commas into an IN list, so { 3,
        /// 8 } becomes IN (3,8). Rows come back in whatever order the engine returns them, not in
        /// array order.
        /// </summary>
        public IEnumerable<SourceFolder> GetFolders(int[] folderIds, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetFolders)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT f.ID,
       f.NAME,
       f.PARENTID,
       f.GLOBALKEY
FROM {nameof(DbFolder)} f WITH(NOLOCK)
WHERE f.ID IN ({string.Join(",", folderIds)})";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceFolder(
                        Id: row[0].ToInt32(),
                        Name: row[1].ToStringOrNull(),
                        ParentId: row[2].ToInt32(),
                        GlobalKey: row[3].ToStringOrNull());
                }
            }
        }

        /// <summary>
        /// Looks folders up by global key. Each key is placed in single quotes with its own single
        /// quotes doubled, so O'Neil becomes 'O''Neil' and the list reads IN ('a','O''Neil').
        /// </summary>
        public IEnumerable<SourceFolder> GetFolders(string[] folderKeys, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetFolders)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT f.ID,
       f.NAME,
       f.PARENTID,
       f.GLOBALKEY
FROM {nameof(DbFolder)} f WITH(NOLOCK)
WHERE f.GLOBALKEY IN ({string.Join(",", folderKeys.Select(v => $"'{v?.Replace("'", "''")}'"))})";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceFolder(
                        Id: row[0].ToInt32(),
                        Name: row[1].ToStringOrNull(),
                        ParentId: row[2].ToInt32(),
                        GlobalKey: row[3].ToStringOrNull());
                }
            }
        }

        /// <summary>
        /// Looks tag groups up by numeric id, joined into an IN list the same way as the folder
        /// lookup.
        /// </summary>
        public IEnumerable<SourceGroup> GetGroups(int[] groupIds, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetGroups)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // TAGDISPLAYNAME is commented out, so ISHIDDEN and ISFAVORITE sit at indexes 8 and
                // 9. The mapping below depends on that.
                var sql =
                    $@"
SELECT g.ID,
       g.FOLDERID,
       g.NAME,
       g.COLOR,
       g.COLORNAME,
       g.COLORRGB,
       g.GLOBALKEY,
       g.TAGDEFAULTKEY,
       --g.TAGDISPLAYNAME,
       g.ISHIDDEN,
       g.ISFAVORITE
FROM {nameof(DbGroup)} g WITH(NOLOCK)
WHERE g.ID IN ({string.Join(",", groupIds)})";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // RawColorName is taken from the COLOR column, while ColorName comes from
                    // COLORNAME. RawColorRgb is read as an int from COLORRGB.
                    yield return new SourceGroup(
                        Id: row[0].ToInt32(),
                        Name: row[2].ToStringOrNull(),
                        FolderId: row[1].ToInt32(),
                        ColorName: row[4].ToStringOrNull(),
                        RawColorName: row[3].ToStringOrNull(),
                        RawColorRgb: row[5].ToInt32(),
                        GlobalKey: row[6].ToStringOrNull(),
                        TagDefaultKey: row[7].ToStringOrNull(),
                        IsHidden: row[8].ToBoolean(),
                        IsFavorite: row[9].ToBoolean());
                }
            }
        }

        /// <summary>
        /// Looks tag groups up by global key, quoting and escaping each key the same way as the
        /// folder key lookup.
        /// </summary>
        public IEnumerable<SourceGroup> GetGroups(string[] groupKeys, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetGroups)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT g.ID,
       g.FOLDERID,
       g.NAME,
       g.COLOR,
       g.COLORNAME,
       g.COLORRGB,
       g.GLOBALKEY,
       g.TAGDEFAULTKEY,
       --g.TAGDISPLAYNAME,
       g.ISHIDDEN,
       g.ISFAVORITE
FROM {nameof(DbGroup)} g WITH(NOLOCK)
WHERE g.GLOBALKEY IN ({string.Join(",", groupKeys.Select(v => $"'{v?.Replace("'", "''")}'"))})";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceGroup(
                        Id: row[0].ToInt32(),
                        Name: row[2].ToStringOrNull(),
                        FolderId: row[1].ToInt32(),
                        ColorName: row[4].ToStringOrNull(),
                        RawColorName: row[3].ToStringOrNull(),
                        RawColorRgb: row[5].ToInt32(),
                        GlobalKey: row[6].ToStringOrNull(),
                        TagDefaultKey: row[7].ToStringOrNull(),
                        IsHidden: row[8].ToBoolean(),
                        IsFavorite: row[9].ToBoolean());
                }
            }
        }

        /// <summary>
        /// Builds group lists with their ordered member group ids. It runs two queries on one
        /// connection: first the list-to-group mapping rows, then the list rows themselves, and it
        /// joins them in memory by list id.
        /// </summary>
        public IEnumerable<SourceGroupList> GetGroupLists(int[] groupListIds, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetGroupLists)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // Rows are sorted by list and then by position, so each list's group ids arrive in
                // display order.
                var mappingSql =
                    $@"
SELECT gtgl.GROUPLISTID,
       gtgl.TAGGROUPID,
       gtgl.POSITION AS GROUPPOSITION
FROM {nameof(DbTagGroupTagGroupList)} gtgl WITH(NOLOCK)
WHERE gtgl.GROUPLISTID IN ({string.Join(",", groupListIds)})
ORDER BY gtgl.GROUPLISTID ASC,
         GROUPPOSITION ASC";

                // Uses the same id list as the mapping query, so every list returned here can be
                // looked up in the map.
                var sql =
                    $@"
SELECT gl.ID,
      gl.FOLDERID,
      gl.NAME,
      gl.GLOBALKEY
FROM {nameof(DbTagGroupList)} gl WITH(NOLOCK)
WHERE gl.ID IN ({string.Join(",", groupListIds)})";

                // ToDictionary reads all mapping rows before the second query starts. For example,
                // rows (5,12,2), (5,10,1) and (7,3,0) give {5: [10,12], 7: [3]}. OrderBy sorts
                // again by position within each group, so the arrays do not depend on the SQL
                // ORDER BY.
                var map = source.ReadAll(mappingSql)
                  .Select(row => new
                  {
                      GroupListId = row[0].ToInt32(),
                      TagGroupId = row[1].ToInt32(),
                      GroupPosition = row[2].ToInt32()
                  })
                  .GroupBy(v => v.GroupListId)
                  .ToDictionary(v => v.Key, v => v.OrderBy(x => x.GroupPosition).Select(x => x.TagGroupId).ToArray());

                // Checked between the two queries, so a cancellation raised while the mapping was
                // being built stops the method before the list rows are read.
                cancellationToken.ThrowIfCancellationRequested();

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // A list with no mapping rows gets a new empty array instead of null, so
                    // consumers can always iterate Groups.
                    yield return new SourceGroupList(
                            Id: row[0].ToInt32(),
                            FolderId: row[1].ToInt32(),
                            Name: row[2].ToStringOrNull(),
                            GlobalKey: row[3].ToStringOrNull(),
                            Groups: map.GetValueOrDefault(row[0].ToInt32(), new int[0])
                        );
                }
            }
        }

        /// <summary>
        /// Returns the number of activities on one timeline. It is not an iterator, so it runs
        /// straight away.
        /// </summary>
        public int CountActivities(int timelineId, CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(CountActivities)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT COUNT(*)
FROM {nameof(DbActivity)} a WITH(NOLOCK)
WHERE a.TIMELINEID = {timelineId}";

                return source.ExecuteScalar<int>(sql);
            }
        }

        /// <summary>
        /// Streams every activity on one timeline. The profiler is started only after the
        /// connection is open, so the connection time is measured separately by OpenConnection.
        /// </summary>
        public IEnumerable<SourceActivity> GetActivities(int timelineId, CancellationToken cancellationToken)
        {
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT a.ID,
       a.PARENTID,
       a.STARTLOCALTIME,
       a.ENDLOCALTIME,
       a.TAGS,
       --a.TAGSHASH,
       a.NOTE,
       a.GLOBALKEY,
       a.TIMELINEID,
       a.UTCOFFSET
FROM {nameof(DbActivity)} a WITH(NOLOCK)
WHERE a.TIMELINEID = {timelineId}";

                // This profiler measures the time until the query produces its first row, not the
                // time spent walking all the rows.
                var profiler = Profiler.Start(nameof(GetActivities));
                try
                {
                    foreach (var row in source.ReadAll(sql))
                    {
                        // Runs on the first row and then does nothing more, because the variable
                        // is set to null. Later rows and the consumer's own work between yields
                        // are therefore not counted in the profile.
                        profiler?.Dispose();
                        profiler = null;

                        cancellationToken.ThrowIfCancellationRequested();

                        yield return new SourceActivity(
                            Id: row[0].ToInt32(),
                            Guid: row[6].ToStringOrNull(),
                            StartLocalTime: row[2].ToInt32(),
                            EndLocalTime: row[3].ToInt32(),
                            Tags: row[4].ToStringOrNull(),
                            Annotation: row[5].ToStringOrNull(),
                            ParentId: row[1].ToInt32(),
                            UtcOffsetMinutes: row[8].ToInt32(),
                            TimelineId: row[7].ToInt32()
                            );
                    }
                }
                finally
                {
                    // Ends the profile when no row arrives at all, when an exception is thrown, or
                    // when the caller disposes the enumerator before the first row. The
                    // null-conditional call avoids disposing it twice.
                    profiler?.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks that the database can be opened with the configured connection string by opening
        /// a connection and disposing it at once. Any exception thrown while opening, such as one
        /// caused by a wrong password, reaches the caller.
        /// </summary>
        public void AssertPassword(CancellationToken cancellationToken)
        {
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();
            }
        }

        /// <summary>
        /// Streams the group statistics rows from every timeline, with no filter.
        /// </summary>
        public IEnumerable<SourceDbGroupStatistics> GetGroupStatistics(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetGroupStatistics)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT
              gs.TIMELINEID,
              gs.TOTALDURATION
FROM {nameof(DbGroupStatistics)} gs WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceDbGroupStatistics
                    {
                        TimelineId = row[0].ToInt32(),
                        TotalDuration = row[1].ToInt32()
                    };
                }
            }
        }

        /// <summary>
        /// Streams the top-statistics rows from every timeline. PROJECTION and VERSION are passed
        /// through as strings, and COMPLETE is read as a boolean.
        /// </summary>
        public IEnumerable<SourceDbTopStatistics> GetTopStatistics(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTopStatistics)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT
              ts.TIMELINEID,
              ts.LAYOUTTYPE,
              ts.PROJECTION,
              ts.COMPLETE,
              ts.VERSION
FROM {nameof(DbTopStatistics)} ts WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceDbTopStatistics
                    {
                        TimelineId = row[0].ToInt32(),
                        LayoutType = row[1].ToInt32(),
                        Projection = row[2].ToStringOrNull(),
                        Complete = row[3].ToBoolean(),
                        Version = row[4].ToStringOrNull()
                    };
                }
            }
        }

        /// <summary>
        /// Streams the per-tag durations from the group statistics, across all timelines.
        /// </summary>
        public IEnumerable<SourceDbGroupStatisticsGroup> GetGroupStatisticsGroup(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetGroupStatisticsGroup)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT
              gsg.TIMELINEID,
              gsg.TAGGROUPID,
              gsg.TAGID,
              gsg.DURATION
FROM {nameof(DbGroupStatisticsGroup)} gsg WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceDbGroupStatisticsGroup
                    {
                        TimelineId = row[0].ToInt32(),
                        TagGroupId = row[1].ToInt32(),
                        TagId = row[2].ToInt32(),
                        Duration = row[3].ToInt32()
                    };
                }
            }
        }

        /// <summary>
        /// Streams the statistics rows from every timeline. FILTER, STATE and LISTDATA are copied
        /// as raw strings and not parsed here.
        /// </summary>
        public IEnumerable<SourceDbStatistics> GetStatistics(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetStatistics)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT
              st.TIMELINEID,
              st.FILTER,
              st.STATE,
              st.TOTALDURATION,
              st.VERSION,
              st.LISTDATA,
              st.LOADED,
              st.LOADING,
              st.INCOMPLETE
FROM {nameof(DbStatistics)} st WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceDbStatistics
                    {
                        TimelineId = row[0].ToInt32(),
                        Filter = row[1].ToStringOrNull(),
                        State = row[2].ToStringOrNull(),
                        TotalDuration = row[3].ToInt32(),
                        Version = row[4].ToStringOrNull(),
                        ListData = row[5].ToStringOrNull(),
                        Loaded = row[6].ToInt32(),
                        Loading = row[7].ToInt32(),
                        Incomplete = row[8].ToBoolean()
                    };
                }
            }
        }

        /// <summary>
        /// Streams every statistics group row. STATISTICSID and PARENTID are read as plain ints and
        /// are not checked against other tables.
        /// </summary>
        public IEnumerable<SourceDbStatisticsGroup> GetStatisticsGroups(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetStatisticsGroups)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // ID is written in brackets, while the other column names are written without
                // them.
                var sql =
                    $@"
SELECT 
              sg.[ID],
              sg.STATISTICSID,
              sg.PARENTID,
              sg.TAGID,
              sg.TAGSHASH,
              sg.FOLDERID,
              sg.TAGGROUPID,
              sg.FOLDERNAME,
              sg.TAGGROUPNAME,
              sg.TAGNAME,
              sg.IMAGEINDEX,
              sg.BESTDURATION,
              sg.INCOMPLETE
FROM {nameof(DbStatisticsGroup)} sg WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    yield return new SourceDbStatisticsGroup
                    {
                        Id = row[0].ToInt32(),
                        StatisticsId = row[1].ToInt32(),
                        ParentId = row[2].ToInt32(),
                        TagId = row[3].ToInt32(),
                        TagsHash = row[4].ToStringOrNull(),
                        FolderId = row[5].ToInt32(),
                        TagGroupId = row[6].ToInt32(),
                        FolderName = row[7].ToStringOrNull(),
                        TagGroupName = row[8].ToStringOrNull(),
                        TagName = row[9].ToStringOrNull(),
                        ImageIndex = row[10].ToInt32(),
                        BestDuration = row[11].ToInt32(),
                        Incomplete = row[12].ToBoolean()
                    };
                }
            }
        }

        /// <summary>
        /// Each row holds one timesheet as a JSON document, and each is deserialized as it is
        /// yielded.
        /// </summary>
        public IEnumerable<SourceTimeSheet> GetTimesheets(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTimesheets)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT tsh.DOCUMENT
FROM {nameof(DbTimeSheet)} tsh WITH(NOLOCK)";

                // Unlike the column readers, this loop does not check cancellation for each row,
                // so cancellation is checked only once, before the query runs.
                foreach (var row in source.ReadAll(sql))
                {
                    yield return JsonConvert.DeserializeObject<SourceTimeSheet>(row[0].ToStringOrNull(), JsonSerializerSettingsHelper.Settings);
                }
            }
        }

        /// <summary>
        /// Streams the tag shortcut documents, one JSON document per row, in the same way as the
        /// timesheets.
        /// </summary>
        public IEnumerable<SourceTagShortcut> GetTagShortcuts(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTagShortcuts)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT tsc.DOCUMENT
FROM {nameof(DbTagShortcut)} tsc WITH(NOLOCK)";

                // Cancellation is checked here only before the query runs, not between rows.
                foreach (var row in source.ReadAll(sql))
                {
                    yield return JsonConvert.DeserializeObject<SourceTagShortcut>(row[0].ToStringOrNull(), JsonSerializerSettingsHelper.Settings);
                }
            }
        }

        /// <summary>
        /// Returns the pinned tag items stored inside one settings document, rather than the
        /// document itself. It runs straight away because it returns an array.
        /// </summary>
        public SourcePinnedTag[] GetPinnedTags(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetPinnedTags)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = 'PinnedTags' --const
";

                var json = source.ExecuteScalar<string>(sql);
                // A null scalar, which the code treats as no stored setting, gives null rather
                // than an empty array. Callers have to handle both cases.
                if (json == null)
                {
                    return null;
                }

                var doc = JsonConvert.DeserializeObject<SourcePinnedTagsDocument>(json, JsonSerializerSettingsHelper.Settings);
                // Only the item array is kept, and the rest of the pinned-tags document is
                // dropped.
                return doc.PinnedTagItems;
            }
        }

        /// <summary>
        /// The setting key is the type name, SourceLastActiveTagController, through nameof, so this
        /// key follows the class name if the class is renamed.
        /// </summary>
        public SourceLastActiveTagController GetLastActiveTagController(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetLastActiveTagController)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = '{nameof(SourceLastActiveTagController)}'";

                var json = source.ExecuteScalar<string>(sql);

                return json == null ? null : JsonConvert.DeserializeObject<SourceLastActiveTagController>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Reads the setting keyed by the SourceLastStopwatchTag type name and returns null when
        /// the scalar is null.
        /// </summary>
        public SourceLastStopwatchTag GetLastStopwatchTag(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetLastStopwatchTag)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = '{nameof(SourceLastStopwatchTag)}'";

                var json = source.ExecuteScalar<string>(sql);

                return json == null ? null : JsonConvert.DeserializeObject<SourceLastStopwatchTag>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Reads the setting keyed by the SourceLastTimerDurations type name and returns null when
        /// the scalar is null.
        /// </summary>
        public SourceLastTimerDurations GetLastTimerDurations(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetLastTimerDurations)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = '{nameof(SourceLastTimerDurations)}'";

                var json = source.ExecuteScalar<string>(sql);

                return json == null ? null : JsonConvert.DeserializeObject<SourceLastTimerDurations>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Unlike the methods around it, this key is a fixed literal and does not come from the
        /// return type's name, so renaming SourceLastPomodoroTag does not change which row is read.
        /// </summary>
        public SourceLastPomodoroTag GetLastPomodoroTag(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetLastPomodoroTag)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = 'LastPomodoroTag'";

                var json = source.ExecuteScalar<string>(sql);

                return json == null ? null : JsonConvert.DeserializeObject<SourceLastPomodoroTag>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Reads the setting keyed by the SourceRecentSearches type name and returns null when the
        /// scalar is null.
        /// </summary>
        public SourceRecentSearches GetRecentSearches(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetRecentSearches)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = '{nameof(SourceRecentSearches)}'";

                var json = source.ExecuteScalar<string>(sql);

                return json == null ? null : JsonConvert.DeserializeObject<SourceRecentSearches>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Reads the setting keyed by the SourceQuickBooksExportSettings type name and returns null
        /// when the scalar is null.
        /// </summary>
        public SourceQuickBooksExportSettings GetQuickBooksExportSettings(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetQuickBooksExportSettings)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT s.VALUE
FROM {nameof(DbSetting)} s WITH(NOLOCK)
WHERE s.KEY = '{nameof(SourceQuickBooksExportSettings)}'";

                var json = source.ExecuteScalar<string>(sql);

                return json == null ? null : JsonConvert.DeserializeObject<SourceQuickBooksExportSettings>(json, JsonSerializerSettingsHelper.Settings);
            }
        }

        /// <summary>
        /// Deserializes each tag source instance document and then sets its timeline id from the
        /// separate TIMELINEID column, which the JSON does not supply.
        /// </summary>
        public IEnumerable<SourceTagSourceInstanceDocument> GetTagSourceInstanceDocuments(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTagSourceInstanceDocuments)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT tsi.DOCUMENT,
       tsi.TIMELINEID
FROM {nameof(DbTagSourceInstance)} tsi WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    var t = JsonConvert.DeserializeObject<SourceTagSourceInstanceDocument>(row[0].ToStringOrNull(), JsonSerializerSettingsHelper.Settings);
                    // TIMELINEID is read as a nullable int here, so an instance with no timeline
                    // keeps a null TimelineId instead of a number.
                    t.TimelineId = row[1].ToInt32NOrNull();
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Works like the tag source instance reader, but reads the cache table. The timeline id is
        /// again read as a nullable value.
        /// </summary>
        public IEnumerable<SourceTagSourceInstanceCacheDocument> GetTagSourceInstanceCacheDocuments(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTagSourceInstanceCacheDocuments)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT tsi.DOCUMENT,
       tsi.TIMELINEID
FROM {nameof(DbTagSourceInstanceCache)} tsi WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    var t = JsonConvert.DeserializeObject<SourceTagSourceInstanceCacheDocument>(row[0].ToStringOrNull(), JsonSerializerSettingsHelper.Settings);
                    t.TimelineId = row[1].ToInt32NOrNull();
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Streams the tag source server rows. No per-row cancellation check is made.
        /// </summary>
        public IEnumerable<SourceServer> GetServers(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetServers)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT stss.ID,
       stss.NAME,
       stss.AGENTADDRESS,
       stss.AGENTTOKEN,
       stss.TAGSETTINGSUPDATED,
       stss.APPROVESERVERTAGSTYPE,
       stss.STATE,
       stss.ISPRIMARY
FROM {nameof(DbTagSourceServer)} stss WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    // The int columns are cast straight to the two enums. A C# enum cast accepts
                    // any integer, so a stored value with no matching member passes through
                    // unchanged.
                    yield return new SourceServer
                    {
                        Id = row[0].ToInt32(),
                        Name = row[1].ToStringOrNull(),
                        AgentAddress = row[2].ToStringOrNull(),
                        AgentToken = row[3].ToStringOrNull(),
                        TagSettingsUpdated = row[4].ToStringOrNull(),
                        ApproveServerTagsType = (ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server.ApproveServerTagsType)row[5].ToInt32(),
                        State = (SourceServerState)row[6].ToInt32(),
                        IsPrimary = row[7].ToBoolean()
                    };
                }
            }
        }

        /// <summary>
        /// Deserializes each server document and adds its timeline id from the TIMELINEID column.
        /// </summary>
        public IEnumerable<SourceServerDocument> GetServerDocuments(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetServerDocuments)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT srv.DOCUMENT,
       srv.TIMELINEID
FROM {nameof(DbServer)} srv WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    var t = JsonConvert.DeserializeObject<SourceServerDocument>(row[0].ToStringOrNull(), JsonSerializerSettingsHelper.Settings);
                    // Unlike the tag source readers, TIMELINEID is read here with ToInt32 rather
                    // than the nullable variant, because the document's TimelineId is set from a
                    // plain int.
                    t.TimelineId = row[1].ToInt32();
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Maps the server permission rows to timeline share objects, one per row, with no filter.
        /// </summary>
        public IEnumerable<SourceTimelineShare> GetTimelineShares(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetTimelineShares)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT sp.ID,
       sp.TIMELINEID,
       sp.TOKEN,
       sp.ACCESS,
       sp.URL,
       sp.SERVERID
FROM {nameof(DbServerPermission)} sp WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    // TOKEN is read as an int, while ACCESS and URL are read as strings. SERVERID
                    // is kept as a raw id and is not resolved against the servers.
                    yield return new SourceTimelineShare
                    {
                        Id = row[0].ToInt32(),
                        TimelineId = row[1].ToInt32(),
                        Token = row[2].ToInt32(),
                        Access = row[3].ToStringOrNull(),
                        Url = row[4].ToStringOrNull(),
                        ServerId = row[5].ToInt32()
                    };
                }
            }
        }

        /// <summary>
        /// Deserializes each FreshBooks daily export document and fills in its identifier and
        /// timeline from separate columns.
        /// </summary>
        public IEnumerable<SourceFreshBooksDailyTimeEntryPerProjectDocument> GetFreshBooksDailyTimeEntryPerProjectDocuments(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(GetFreshBooksDailyTimeEntryPerProjectDocuments)))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                var sql =
                    $@"
SELECT fbe.DOCUMENT,
       fbe.IDENTIFIER,
       fbe.TIMELINEID
FROM {nameof(DbFreshBooksExportDaily)} fbe WITH(NOLOCK)";

                foreach (var row in source.ReadAll(sql))
                {
                    var t = JsonConvert.DeserializeObject<SourceFreshBooksDailyTimeEntryPerProjectDocument>(row[0].ToStringOrNull(), JsonSerializerSettingsHelper.Settings);
                    // Both values are set after deserialization, so they replace anything the JSON
                    // had put in these properties. TimelineId is read here as a string, not as a
                    // number.
                    t.Identifier = row[1].ToStringOrNull();
                    t.TimelineId = row[2].ToStringOrNull();
                    yield return t;
                }
            }
        }

        /// <summary>
        /// Returns the stored value of the named sequence, or null when the scalar comes back null.
        /// </summary>
        public int? GetSequenceValue(string sequenceName, CancellationToken cancellationToken)
        {
            // The profiler label includes the sequence name, so reads of different sequences can
            // be told apart in the profile.
            using (Profiler.Start($"{nameof(GetSequenceValue)}({sequenceName})"))
            using (var source = OpenConnection(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();

                // This is the only query in the class that sends its value as a command parameter
                // instead of interpolating it into the SQL text.
                var sql =
                    $@"
SELECT sq.VALUE
FROM {nameof(DbSequence)} sq WITH(NOLOCK)
WHERE sq.NAME = @VALUE";

                // The parameter name VALUE must match @VALUE in the SQL. The int? type argument
                // lets a null scalar come back as null.
                return source.ExecuteScalar<int?>(sql, new KeyValuePair<string, object>("VALUE", sequenceName));
            }
        }

        /// <summary>
        /// Creates and opens a new connection for one method call. The caller owns the connection
        /// and disposes it in its own using block. The profiler here measures only the creation and
        /// the open.
        /// </summary>
        private SqlCeConnection OpenConnection(CancellationToken cancellationToken)
        {
            using (Profiler.Start(nameof(OpenConnection)))
            {
                // Checking cancellation before the open lets a method that has already been
                // cancelled stop without touching the database file.
                cancellationToken.ThrowIfCancellationRequested();

                // A new connection is created on every call, so no two methods share a connection
                // and each one gets its own open and close.
                var source = new SqlCeConnection(_connectionString);
                source.OpenConnectionWithRetry();

                return source;
            }
        }
    }
}
