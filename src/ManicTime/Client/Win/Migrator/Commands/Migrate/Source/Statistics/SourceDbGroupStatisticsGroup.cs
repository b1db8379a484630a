namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbGroupStatisticsGroup
    {
        private int _groupStatisticsGroupId;
        private int _groupStatisticsId;
        private int? _groupId;
        private int? _folderId;
        public int GroupStatisticsGroupId
        {
            get { return _groupStatisticsGroupId; }
            set { _groupStatisticsGroupId = value; }
        }
        public int GroupStatisticsId
        {
            get { return _groupStatisticsId; }
            set { _groupStatisticsId = value; }
        }
        public int? GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }
        public int? FolderId
        {
            get { return _folderId; }
            set { _folderId = value; }
        }
    }
}
