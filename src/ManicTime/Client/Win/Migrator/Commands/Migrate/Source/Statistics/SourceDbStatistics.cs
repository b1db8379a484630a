/*
 * Settable record of one statistics row for a timeline. It holds the filter, state, total
 * duration, version, list data, loaded and loading counts, and an incomplete flag. Each property
 * only stores its backing field, and nothing here keeps Loaded, Loading and Incomplete consistent
 * with one another.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbStatistics
    {
        private int _timelineId;
        private string _filter;
        private string _state;
        /// <summary>
        /// Plain int with no unit fixed here. It defaults to 0.
        /// </summary>
        private int _totalDuration;
        private string _version;
        /// <summary>
        /// Kept as an unparsed string.
        /// </summary>
        private string _listData;
        private int _loaded;
        private int _loading;
        private bool _incomplete;
        public int TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
        public int TotalDuration
        {
            get { return _totalDuration; }
            set { _totalDuration = value; }
        }
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public string ListData
        {
            get { return _listData; }
            set { _listData = value; }
        }
        public int Loaded
        {
            get { return _loaded; }
            set { _loaded = value; }
        }
        public int Loading
        {
            get { return _loading; }
            set { _loading = value; }
        }
        public bool Incomplete
        {
            get { return _incomplete; }
            set { _incomplete = value; }
        }
    }
}
