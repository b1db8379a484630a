/*
 * Mutable record of one entry inside a group statistics set. It has ids for the statistics set,
 * group, folder, timeline, tag group and tag, plus a duration. GroupStatisticsId has the same name
 * and type as the property on SourceDbGroupStatistics.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbGroupStatisticsGroup
    {
        private int _groupStatisticsGroupId;
        private int _groupStatisticsId;
        /// <summary>
        /// GroupId and FolderId are nullable, so an entry may carry neither. Every other id
        /// defaults to 0 rather than null when never set.
        /// </summary>
        private int? _groupId;
        private int? _folderId;
        private int _timelineId;
        private int _tagGroupId;
        private int _tagId;
        private int _duration;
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
        public int TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
        public int TagGroupId
        {
            get { return _tagGroupId; }
            set { _tagGroupId = value; }
        }
        public int TagId
        {
            get { return _tagId; }
            set { _tagId = value; }
        }
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
    }
}
