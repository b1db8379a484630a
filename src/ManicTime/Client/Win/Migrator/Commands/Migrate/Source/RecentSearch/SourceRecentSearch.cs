/*
 * One recent search: the text that was searched and the int id of its timeline. Both are stored as
 * assigned, and TimelineId is 0 until set.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.RecentSearch
{
    public class SourceRecentSearch
    {
        private string _searchText;
        private int _timelineId;
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; }
        }
        public int TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
    }
}
