namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceTimeline
    {
        private readonly int _timelineId;
        private readonly string _typeName;
        private readonly string _displayName;
        private readonly int _displayOrder;
        private readonly string _genericTypeName;
        private readonly string _sourceTypeName;
        private readonly string _sourceAddress;
        private readonly int _updateInterval;
        private readonly string _textData;
        public int TimelineId
        {
            get { return _timelineId; }
        }
        public string TypeName
        {
            get { return _typeName; }
        }
        public string DisplayName
        {
            get { return _displayName; }
        }
        public int DisplayOrder
        {
            get { return _displayOrder; }
        }
        public string GenericTypeName
        {
            get { return _genericTypeName; }
        }
        public string SourceTypeName
        {
            get { return _sourceTypeName; }
        }
        public string SourceAddress
        {
            get { return _sourceAddress; }
        }
        public int UpdateInterval
        {
            get { return _updateInterval; }
        }
        public string TextData
        {
            get { return _textData; }
        }
        public SourceTimeline(int timelineId, string typeName, string displayName, int displayOrder,
            string genericTypeName, string sourceTypeName, string sourceAddress, int updateInterval, string textData)
        {
            _timelineId = timelineId;
            _typeName = typeName;
            _displayName = displayName;
            _displayOrder = displayOrder;
            _genericTypeName = genericTypeName;
            _sourceTypeName = sourceTypeName;
            _sourceAddress = sourceAddress;
            _updateInterval = updateInterval;
            _textData = textData;
        }
    }
}
