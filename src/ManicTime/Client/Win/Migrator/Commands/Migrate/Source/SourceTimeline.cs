/*
 * Immutable description of a source timeline, plus helpers that derive its id, uid and schema
 * name. Two constructors fill different fields. The first covers type names, display order, source
 * address, update interval and text data. The second covers parent, numeric type, global key,
 * start and end times and active device key. Both set the id, display name and type name, so
 * GetId, GetUid and GetSchemaName work with either constructor. GetSourceAddress only returns a
 * value for instances built by the first constructor.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceTimeline
    {
        /// <summary>
        /// Fixed tag uid strings, one per kind of timeline source. They are public constants, so
        /// other code compiles their values in.
        /// </summary>
        public const string TAG_UID_ACTIVITY_TRACKER = "activity-tracker";
        public const string TAG_UID_CLIENT_TRACKER = "client-tracker";
        public const string TAG_UID_GOOGLE_CALENDAR = "google-calendar";
        public const string TAG_UID_EXCHANGE_CALENDAR = "exchange-calendar";
        public const string TAG_UID_MICROSOFT_OFFICE_CALENDAR = "microsoft-office-calendar";
        public const string TAG_UID_CONNECT_WISE_TIMELINE = "connect-wise";
        public const string TAG_UID_TIME_DOCTOR_TIMELINE = "time-doctor";
        public const string TAG_UID_TEMPO_TIMELINE = "tempo";
        public const string TAG_UID_GITLAB_TIMELINE = "gitlab";
        public const string TAG_UID_SKYPE_CALLS = "skype-calls";

        private readonly int _timelineId;
        private readonly string _typeName;
        private readonly string _displayName;
        private readonly int _displayOrder;
        private readonly string _genericTypeName;
        private readonly string _sourceTypeName;
        private readonly string _sourceAddress;
        private readonly int _updateInterval;
        private readonly string _textData;
        private readonly int _parentId;
        private readonly int _type;
        private readonly string _globalKey;
        /// <summary>
        /// Start and end times are kept as the source's strings and are not parsed here.
        /// </summary>
        private readonly string _startDateTime;
        private readonly string _endDateTime;
        private readonly string _activeDeviceGlobalKey;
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
        public int ParentId
        {
            get { return _parentId; }
        }
        public int Type
        {
            get { return _type; }
        }
        public string GlobalKey
        {
            get { return _globalKey; }
        }
        public string StartDateTime
        {
            get { return _startDateTime; }
        }
        public string EndDateTime
        {
            get { return _endDateTime; }
        }
        public string ActiveDeviceGlobalKey
        {
            get { return _activeDeviceGlobalKey; }
        }
        /// <summary>
        /// ParentId and Type stay 0 here, and GlobalKey, the start and end times and
        /// ActiveDeviceGlobalKey stay null.
        /// </summary>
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
        /// <summary>
        /// DefaultKey is stored as the type name, which is what GetUid returns. SourceAddress,
        /// GenericTypeName and TextData stay null, and DisplayOrder and UpdateInterval stay 0.
        /// </summary>
        public SourceTimeline(int Id, int ParentId, string Name, string DefaultKey, int Type, string GlobalKey,
            string StartDateTime, string EndDateTime, string ActiveDeviceGlobalKey)
        {
            _timelineId = Id;
            _parentId = ParentId;
            _displayName = Name;
            _typeName = DefaultKey;
            _type = Type;
            _globalKey = GlobalKey;
            _startDateTime = StartDateTime;
            _endDateTime = EndDateTime;
            _activeDeviceGlobalKey = ActiveDeviceGlobalKey;
        }

        public int GetId()
        {
            return TimelineId;
        }

        public string GetUid()
        {
            return TypeName;
        }

        /// <summary>
        /// Prefixes the uid with "schema_" after lowercasing it with the current culture:
        /// "Activity-Tracker" gives "schema_activity-tracker". A null TypeName throws a
        /// NullReferenceException here.
        /// </summary>
        public string GetSchemaName()
        {
            return "schema_" + GetUid().ToLower();
        }

        public string GetSourceAddress()
        {
            return SourceAddress;
        }
    }
}
