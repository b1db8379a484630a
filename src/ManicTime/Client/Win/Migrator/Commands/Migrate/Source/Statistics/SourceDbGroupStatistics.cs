/*
 * Mutable record of one group statistics entry: its id, an operator string, a timeline id and a
 * total duration. Properties are set one by one after construction.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbGroupStatistics
    {
        /// <summary>
        /// Until set, ints are 0 and Operator is null.
        /// </summary>
        private int _groupStatisticsId;
        private string _operator;
        private int _timelineId;
        private int _totalDuration;
        public int GroupStatisticsId
        {
            get { return _groupStatisticsId; }
            set { _groupStatisticsId = value; }
        }
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }
        public int TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
        public int TotalDuration
        {
            get { return _totalDuration; }
            set { _totalDuration = value; }
        }
    }
}
