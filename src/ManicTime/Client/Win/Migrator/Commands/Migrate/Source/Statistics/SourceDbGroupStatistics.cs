namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbGroupStatistics
    {
        private int _groupStatisticsId;
        private string _operator;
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
    }
}
