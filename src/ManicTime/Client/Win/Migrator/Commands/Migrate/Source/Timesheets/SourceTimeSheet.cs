/*
 * Mutable saved timesheet definition that bundles the per-view saves for date range, columns,
 * timeline selection and rounding. It also holds a total type, a filter string, a time-format
 * flag, a name and a name translation key.
 */
using Finkit.ManicTime.Shared.TimeSheet;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets
{
    public class SourceTimeSheet
    {
        /// <summary>
        /// Each nested view save is a separate object and stays null until assigned. Code that
        /// reads a SourceTimeSheet must allow for any of them being missing.
        /// </summary>
        private SourceDateRangeViewSave _dateRangeViewSave;
        /// <summary>
        /// An enum field that is never set holds the TotalType value 0.
        /// </summary>
        private TotalType _totalByViewSave;
        private SourceColumnsViewSave _columnsViewSave;
        private SourceTimelineSelectViewSave _timelineSelectViewSave;
        private SourceRoundViewSave _roundViewSave;
        private string _filter;
        private bool _useTimeFormat;
        private string _name;
        /// <summary>
        /// Kept alongside Name as an independent string. Nothing here decides which of the two is
        /// used.
        /// </summary>
        private string _nameTranslationKey;
        public SourceDateRangeViewSave DateRangeViewSave
        {
            get { return _dateRangeViewSave; }
            set { _dateRangeViewSave = value; }
        }
        public TotalType TotalByViewSave
        {
            get { return _totalByViewSave; }
            set { _totalByViewSave = value; }
        }
        public SourceColumnsViewSave ColumnsViewSave
        {
            get { return _columnsViewSave; }
            set { _columnsViewSave = value; }
        }
        public SourceTimelineSelectViewSave TimelineSelectViewSave
        {
            get { return _timelineSelectViewSave; }
            set { _timelineSelectViewSave = value; }
        }
        public SourceRoundViewSave RoundViewSave
        {
            get { return _roundViewSave; }
            set { _roundViewSave = value; }
        }
        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        public bool UseTimeFormat
        {
            get { return _useTimeFormat; }
            set { _useTimeFormat = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string NameTranslationKey
        {
            get { return _nameTranslationKey; }
            set { _nameTranslationKey = value; }
        }
    }
}
