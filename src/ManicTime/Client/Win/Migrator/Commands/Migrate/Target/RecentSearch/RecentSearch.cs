/*
 * Holds one migrated recent search: its text and the key of the target timeline it belongs to.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.RecentSearch
{
    public class RecentSearch
    {
        public string SearchText { get; set; }
        public string TimelineKey { get; set; }

        public RecentSearch(string searchText, string timelineKey)
        {
            SearchText = searchText;
            TimelineKey = timelineKey;
        }
    }
}
