/*
 * Saves migrated recent searches as a document in a document database. The constructor registers
 * the RecentSearches document type with the database, so configuration is done before any
 * SaveAsync call can run.
 */
using System.Threading;
using System.Threading.Tasks;
using Shared.Storage.DocumentDb;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.RecentSearch
{
    public class RecentSearchesDatabase
    {
        private readonly DocumentDatabase documentDatabase;

        public RecentSearchesDatabase(DocumentDatabase documentDatabase)
        {
            this.documentDatabase = documentDatabase;

            // The document type is registered here, once for each wrapper, before CreateAsync is
            // first used for it.
            this.documentDatabase.Configure(DocumentConfiguration.Create<RecentSearches>());
        }

        public async Task SaveAsync(RecentSearches recentSearches, CancellationToken cancellationToken)
        {
            await this.documentDatabase.CreateAsync(recentSearches, cancellationToken).ConfigureAwait(false);
        }
    }
}
