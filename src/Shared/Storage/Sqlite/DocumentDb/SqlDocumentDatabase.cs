/*
 * Stores documents in SQLite, one table per configured document type. Each row holds a
 * sequence-generated integer Id and the document serialized as JSON text. Each create opens its
 * own connection and transaction.
 */
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Storage.DocumentDb;
using Shared.Storage.Sqlite.Sequences;

namespace Shared.Storage.Sqlite.DocumentDb
{
    public class SqlDocumentDatabase : DocumentDatabase
    {
        private readonly SqliteDocumentDatabaseProvider databaseProvider;
        private readonly SqliteSequence sequence;

        public SqlDocumentDatabase(SqliteDocumentDatabaseProvider databaseProvider, SqliteSequence sequence)
        {
            this.databaseProvider = databaseProvider;
            this.sequence = sequence;
        }

        public override async Task CreateAsync<TDocument>(TDocument document, CancellationToken cancellationToken)
        {
            // This throws if TDocument was not registered through Configure.
            var configuration = GetConfiguration(typeof(TDocument));

            using (var connection = databaseProvider.OpenConnection())
            using (var transaction = connection.BeginTransaction())
            using (var command = connection.CreateCommand())
            {
                // The id comes from a sequence named after the document type on the same
                // connection. The first document of a type gets 1, the next gets 2.
                var id = await sequence.GetNextValueAsync(connection, configuration.Name, cancellationToken).ConfigureAwait(false);

                // The table name is interpolated inside brackets because SQL parameters cannot
                // name tables. The table is created on first use.
                command.CommandText = $@"
CREATE TABLE IF NOT EXISTS [{configuration.Name}] (Id INTEGER NOT NULL PRIMARY KEY, Document TEXT NOT NULL);
INSERT INTO [{configuration.Name}] (Id, Document) VALUES ($id, $document);";
                command.Parameters.AddWithValue("$id", id);
                // Serialization uses JsonConvert's default settings.
                command.Parameters.AddWithValue("$document", JsonConvert.SerializeObject(document));

                await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);

                // Without this commit, disposing the transaction rolls back the insert.
                transaction.Commit();
            }
        }
    }
}
