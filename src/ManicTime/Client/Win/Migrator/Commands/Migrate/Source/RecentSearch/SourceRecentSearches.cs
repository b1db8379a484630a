/*
 * Settable holder for an array of SourceRecentSearch entries. It is null until assigned and is
 * returned as stored.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.RecentSearch
{
    public class SourceRecentSearches
    {
        private SourceRecentSearch[] _searches;
        public SourceRecentSearch[] Searches
        {
            get { return _searches; }
            set { _searches = value; }
        }
    }
}
