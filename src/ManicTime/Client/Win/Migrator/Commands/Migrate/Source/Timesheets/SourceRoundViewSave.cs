/*
 * Mutable saved rounding settings for a timesheet view, using the shared RoundingOption type. The
 * fields are independent.
 */
using Finkit.ManicTime.Shared.TimeSheet;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Timesheets
{
    public class SourceRoundViewSave
    {
        private bool _enableRounding;
        /// <summary>
        /// The precision and option are stored even when EnableRounding is false, and no value
        /// range is enforced here.
        /// </summary>
        private int _roundingPrecision;
        private RoundingOption _roundingOption;
        private bool _neverRoundToZero;
        public bool EnableRounding
        {
            get { return _enableRounding; }
            set { _enableRounding = value; }
        }
        public int RoundingPrecision
        {
            get { return _roundingPrecision; }
            set { _roundingPrecision = value; }
        }
        public RoundingOption RoundingOption
        {
            get { return _roundingOption; }
            set { _roundingOption = value; }
        }
        public bool NeverRoundToZero
        {
            get { return _neverRoundToZero; }
            set { _neverRoundToZero = value; }
        }
    }
}
