/*
 * Binds one database file name to an ISqliteDatabaseProvider, so callers can open connections
 * without knowing the path. Every call opens a new connection that the caller must dispose.
 */
using Microsoft.Data.Sqlite;

namespace Shared.Storage.Sqlite.DocumentDb
{
    public class SqliteDocumentDatabaseProvider
    {
        private readonly ISqliteDatabaseProvider sqliteDatabaseProvider;
        private readonly string databaseFileName;

        public SqliteDocumentDatabaseProvider(ISqliteDatabaseProvider sqliteDatabaseProvider, string databaseFileName)
        {
            this.sqliteDatabaseProvider = sqliteDatabaseProvider;
            this.databaseFileName = databaseFileName;
        }

        public SqliteConnection OpenConnection()
        {
            return sqliteDatabaseProvider.OpenConnection(databaseFileName);
        }
    }
}
