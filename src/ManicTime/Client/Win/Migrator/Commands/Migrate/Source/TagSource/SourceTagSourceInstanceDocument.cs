/*
 * Mutable record of a configured tag source instance. It holds the provider id, name, starting
 * tags, approval flag, serialized settings, document id and an optional timeline id.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.TagSource
{
    public class SourceTagSourceInstanceDocument
    {
        private string _serviceProviderId;
        private string _name;
        private string[] _startingTags;
        private bool _isApprovedTagSource;
        /// <summary>
        /// Settings stay in serialized form, and nothing here reads or checks their format.
        /// </summary>
        private string _serializedSettings;
        private int _documentId;
        /// <summary>
        /// Nullable, unlike DocumentId, which is 0 when never set.
        /// </summary>
        private int? _timelineId;
        public string ServiceProviderId
        {
            get { return _serviceProviderId; }
            set { _serviceProviderId = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string[] StartingTags
        {
            get { return _startingTags; }
            set { _startingTags = value; }
        }

        public bool IsApprovedTagSource
        {
            get { return _isApprovedTagSource; }
            set { _isApprovedTagSource = value; }
        }

        public string SerializedSettings
        {
            get { return _serializedSettings; }
            set { _serializedSettings = value; }
        }

        public int DocumentId
        {
            get { return _documentId; }
            set { _documentId = value; }
        }
        public int? TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
    }
}
