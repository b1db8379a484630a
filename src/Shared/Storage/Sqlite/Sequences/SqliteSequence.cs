/*
 * Hands out per-name increasing integers from a Sequence table inside the same SQLite database.
 * For each new name the upsert inserts 1, and every later call increments the stored value and
 * returns it, for example 1, 2, 3. Different names count independently.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace Shared.Storage.Sqlite.Sequences
{
    public class SqliteSequence
    {
        public async Task<long> GetNextValueAsync(SqliteConnection connection, string sequenceName, CancellationToken cancellationToken)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = @"
CREATE TABLE IF NOT EXISTS Sequence (Name TEXT NOT NULL PRIMARY KEY, Value INTEGER NOT NULL);
INSERT INTO Sequence (Name, Value) VALUES ($name, 1)
ON CONFLICT (Name) DO UPDATE SET Value = Value + 1
RETURNING Value;";
                command.Parameters.AddWithValue("$name", sequenceName);

                // ExecuteScalarAsync returns an object, so the value is converted to long.
                return Convert.ToInt64(await command.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false));
            }
        }
    }
}
