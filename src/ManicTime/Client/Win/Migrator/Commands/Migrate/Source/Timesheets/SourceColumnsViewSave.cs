/*
 * Mutable saved column settings for a timesheet view: whether to include comments, whether to hide
 * columns with zero results, and which column types to show.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets
{
    public class SourceColumnsViewSave
    {
        private bool _includeComments;
        private bool _hideZeroResultColumns;
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        private int[] _columnTypes;
        public bool IncludeComments
        {
            get { return _includeComments; }
            set { _includeComments = value; }
        }
        public bool HideZeroResultColumns
        {
            get { return _hideZeroResultColumns; }
            set { _hideZeroResultColumns = value; }
        }
        public int[] ColumnTypes
        {
            get { return _columnTypes; }
            set { _columnTypes = value; }
        }
    }
}
