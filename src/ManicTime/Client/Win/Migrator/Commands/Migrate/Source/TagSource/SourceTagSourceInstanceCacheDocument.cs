/*
 * Mutable cached snapshot of a tag source instance. It holds the tag items, a timestamp string,
 * the instance id and an optional timeline id.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.TagSource
{
    public class SourceTagSourceInstanceCacheDocument
    {
        private SourceTagSourceItem[] _tags;
        /// <summary>
        /// Kept as the source's string and not parsed here.
        /// </summary>
        private string _timestamp;
        private int _tagSourceInstanceId;
        /// <summary>
        /// Nullable, so a cache document need not belong to a timeline.
        /// </summary>
        private int? _timelineId;
        public SourceTagSourceItem[] Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        public string Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        public int TagSourceInstanceId
        {
            get { return _tagSourceInstanceId; }
            set { _tagSourceInstanceId = value; }
        }
        public int? TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
    }
}
