/*
 * Plain settable record of four string ids that tie an identifier to a timeline, a project and a
 * time entry. Each value is stored exactly as assigned, with no parsing or validation, and starts
 * null.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.FreshBooks
{
    public class SourceFreshBooksDailyTimeEntryPerProjectDocument
    {
        private string _identifier;
        /// <summary>
        /// Kept as a string, unlike the int TimelineId on SourceRecentSearch and
        /// SourceServerDocument.
        /// </summary>
        private string _timelineId;
        private string _projectId;
        private string _timeEntryId;
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }
        public string TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
        public string ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        public string TimeEntryId
        {
            get { return _timeEntryId; }
            set { _timeEntryId = value; }
        }
    }
}
