/*
 * Rebuilds the source database's recent searches so each one points at its migrated timeline key.
 * TimelinesMap in migrationInfo must already be filled, because a search whose timeline has no
 * mapping is dropped. A null read from the source is returned as null.
 */
using System.Threading;
using System.Linq;
using ManicTime.Client.Win.Migrator.Commands.Migrate;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.RecentSearch;
using Oblatix.ManicTime.Shared.Helpers;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;

internal class RecentSearchesMigration
{
    public static RecentSearches MigrateRecentSearches(SourceDatabaseReader reader, MigrationInfo migrationInfo, CancellationToken cancellationToken)
    {
        var sourceRecentSearches = reader.GetRecentSearches(cancellationToken);

        if (sourceRecentSearches == null)
            return null;

        // Each search's source timeline id is looked up in TimelinesMap, and a search with no
        // mapped timeline becomes null and is filtered out while order is kept. For example, three
        // searches with one pointing at an unmapped timeline yield an array of two.
        var searches = sourceRecentSearches.Searches.Select(search => new { SourceSearch = search, TargetTimeline = migrationInfo.TimelinesMap.GetValueOrDefault(search.TimelineId) })
            .Select(search => search.TargetTimeline == null ? null : new RecentSearch(search.SourceSearch.SearchText, search.TargetTimeline.Key))
            .Where(search => search != null).ToArray();

        return new RecentSearches(searches);
    }
}
