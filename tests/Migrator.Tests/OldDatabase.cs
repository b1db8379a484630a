/*
 * Creates old-format source databases for tests: each call writes a new SQLite file under the temp
 * folder, builds every source table and runs the caller's inserts. It returns the file path, which
 * readers then open by name.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Migrator.Tests
{
    internal static class OldDatabase
    {
        /// <summary>
        /// Columns are declared without types, so SQLite keeps each inserted value's own type, text
        /// or integer, as the tests write it.
        /// </summary>
        private const string Schema = @"
CREATE TABLE DbSetting (KEY, VALUE);
CREATE TABLE DbTimeline (ID, PARENTID, NAME, DEFAULTKEY, TIMELINETYPE, GLOBALKEY, STARTDATETIME, ENDDATETIME, ACTIVEDEVICEGLOBALKEY);
CREATE TABLE DbFolder (ID, NAME, PARENTID, GLOBALKEY, TIMELINEID);
CREATE TABLE DbGroup (ID, FOLDERID, NAME, COLOR, COLORNAME, COLORRGB, GLOBALKEY, TAGDEFAULTKEY, ISHIDDEN, ISFAVORITE);
CREATE TABLE DbTagGroupTagGroupList (GROUPLISTID, TAGGROUPID, POSITION);
CREATE TABLE DbTagGroupList (ID, FOLDERID, NAME, GLOBALKEY);
CREATE TABLE DbActivity (ID, PARENTID, STARTLOCALTIME, ENDLOCALTIME, TAGS, NOTE, GLOBALKEY, TIMELINEID, UTCOFFSET);
CREATE TABLE DbGroupStatistics (TIMELINEID, TOTALDURATION);
CREATE TABLE DbTopStatistics (TIMELINEID, LAYOUTTYPE, PROJECTION, COMPLETE, VERSION);
CREATE TABLE DbGroupStatisticsGroup (TIMELINEID, TAGGROUPID, TAGID, DURATION);
CREATE TABLE DbStatistics (TIMELINEID, FILTER, STATE, TOTALDURATION, VERSION, LISTDATA, LOADED, LOADING, INCOMPLETE);
CREATE TABLE DbStatisticsGroup (ID, STATISTICSID, PARENTID, TAGID, TAGSHASH, FOLDERID, TAGGROUPID, FOLDERNAME, TAGGROUPNAME, TAGNAME, IMAGEINDEX, BESTDURATION, INCOMPLETE);
CREATE TABLE DbTimeSheet (DOCUMENT);
CREATE TABLE DbTagShortcut (DOCUMENT);
CREATE TABLE DbTagSourceInstance (DOCUMENT, TIMELINEID);
CREATE TABLE DbTagSourceInstanceCache (DOCUMENT, TIMELINEID);
CREATE TABLE DbTagSourceServer (ID, NAME, AGENTADDRESS, AGENTTOKEN, TAGSETTINGSUPDATED, APPROVESERVERTAGSTYPE, STATE, ISPRIMARY);
CREATE TABLE DbServer (DOCUMENT, TIMELINEID);
CREATE TABLE DbServerPermission (ID, TIMELINEID, TOKEN, ACCESS, URL, SERVERID);
CREATE TABLE DbFreshBooksExportDaily (DOCUMENT, IDENTIFIER, TIMELINEID);
CREATE TABLE DbSequence (NAME, VALUE);";

        public static string Create(string sql)
        {
            // A new GUID name on each call keeps databases from different tests from clashing.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");

            using (var connection = new SqliteConnection("Data Source=" + path))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // The schema and the inserts run as one multi-statement command, so sql may be
                // empty.
                command.CommandText = Schema + sql;
                command.ExecuteNonQuery();
            }

            // Clearing the pools closes the pooled native connection, so the file is released
            // before another connection opens it.
            SqliteConnection.ClearAllPools();

            return path;
        }
    }
}
