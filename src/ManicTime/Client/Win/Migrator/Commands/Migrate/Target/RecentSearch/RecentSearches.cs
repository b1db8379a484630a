/*
 * Wraps the migrated recent searches so they are stored together as one document.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.RecentSearch
{
    public class RecentSearches
    {
        public RecentSearch[] Searches { get; set; }

        public RecentSearches(RecentSearch[] searches)
        {
            Searches = searches;
        }
    }
}
