/*
 * Settable record of one group within a statistics set. It holds its own id, the owning
 * StatisticsId, a ParentId, and the tag, folder and tag group it stands for, both by id and by
 * name. It also holds an image index, a best duration and an incomplete flag. All properties are
 * plain accessors with no checks, so ids default to 0 and names to null.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Statistics
{
    public class SourceDbStatisticsGroup
    {
        private int _id;
        private int _statisticsId;
        private int _parentId;
        private int _tagId;
        /// <summary>
        /// String hash kept next to the single TagId. It is not computed here or checked against
        /// TagId.
        /// </summary>
        private string _tagsHash;
        /// <summary>
        /// Each folder, tag group and tag id has a matching name field below, and nothing here
        /// keeps the two in sync.
        /// </summary>
        private int _folderId;
        private int _tagGroupId;
        private string _folderName;
        private string _tagGroupName;
        private string _tagName;
        /// <summary>
        /// Plain int index with no range check.
        /// </summary>
        private int _imageIndex;
        private int _bestDuration;
        private bool _incomplete;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public int StatisticsId
        {
            get { return _statisticsId; }
            set { _statisticsId = value; }
        }
        public int ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }
        public int TagId
        {
            get { return _tagId; }
            set { _tagId = value; }
        }
        public string TagsHash
        {
            get { return _tagsHash; }
            set { _tagsHash = value; }
        }
        public int FolderId
        {
            get { return _folderId; }
            set { _folderId = value; }
        }
        public int TagGroupId
        {
            get { return _tagGroupId; }
            set { _tagGroupId = value; }
        }
        public string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }
        public string TagGroupName
        {
            get { return _tagGroupName; }
            set { _tagGroupName = value; }
        }
        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }
        public int BestDuration
        {
            get { return _bestDuration; }
            set { _bestDuration = value; }
        }
        public bool Incomplete
        {
            get { return _incomplete; }
            set { _incomplete = value; }
        }
    }
}
