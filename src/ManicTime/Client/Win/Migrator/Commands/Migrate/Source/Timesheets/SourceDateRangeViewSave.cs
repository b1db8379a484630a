/*
 * Mutable saved date range for a timesheet view: the kind of range plus two integer bounds.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets
{
    public class SourceDateRangeViewSave
    {
        private SourceDateRangeType _dateRangeType;
        /// <summary>
        /// Plain ints, and no ordering between From and To is enforced here.
        /// </summary>
        private int _from;
        private int _to;
        public SourceDateRangeType DateRangeType
        {
            get { return _dateRangeType; }
            set { _dateRangeType = value; }
        }
        public int From
        {
            get { return _from; }
            set { _from = value; }
        }
        public int To
        {
            get { return _to; }
            set { _to = value; }
        }
    }
}
