/*
 * Opens SQLite connections for a given database file.
 */
using Microsoft.Data.Sqlite;

namespace Shared.Storage.Sqlite
{
    public interface ISqliteDatabaseProvider
    {
        SqliteConnection OpenConnection(string databaseFileName);
    }
}
