/*
 * Opens and returns a new SQLite connection to the given file, owned by the caller.
 */
using Microsoft.Data.Sqlite;

namespace Shared.Storage.Sqlite
{
    public class SqliteDatabaseProvider : ISqliteDatabaseProvider
    {
        public SqliteConnection OpenConnection(string databaseFileName)
        {
            // With default connection settings, Microsoft.Data.Sqlite creates the file if it does
            // not exist.
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = databaseFileName }.ToString());
            connection.Open();

            return connection;
        }
    }
}
