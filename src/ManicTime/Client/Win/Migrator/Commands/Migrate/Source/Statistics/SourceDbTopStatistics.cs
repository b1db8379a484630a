/*
 * Settable record of the top statistics for one timeline: an int layout type, a projection string,
 * a completeness flag and a version string, all stored as assigned.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbTopStatistics
    {
        private int _timelineId;
        /// <summary>
        /// Raw int code. No enum maps it here, so any int is accepted.
        /// </summary>
        private int _layoutType;
        private string _projection;
        private bool _complete;
        private string _version;
        public int TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
        public int LayoutType
        {
            get { return _layoutType; }
            set { _layoutType = value; }
        }
        public string Projection
        {
            get { return _projection; }
            set { _projection = value; }
        }
        public bool Complete
        {
            get { return _complete; }
            set { _complete = value; }
        }
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
