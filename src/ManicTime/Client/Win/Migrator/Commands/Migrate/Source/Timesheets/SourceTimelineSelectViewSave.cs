/*
 * Mutable saved timeline selection for a timesheet view, as an array of timeline strings that is
 * null until set.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets
{
    public class SourceTimelineSelectViewSave
    {
        private string[] _selectedTimelines;
        public string[] SelectedTimelines
        {
            get { return _selectedTimelines; }
            set { _selectedTimelines = value; }
        }
    }
}
