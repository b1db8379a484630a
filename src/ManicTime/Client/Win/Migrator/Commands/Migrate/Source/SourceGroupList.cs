/*
 * Immutable description of a source group list, a set of group ids with either deletion and color
 * settings or folder, name and global key. Which of those are filled depends on the constructor
 * used.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceGroupList
    {
        private readonly int _groupListId;
        private readonly bool _deleteWhenNotUsed;
        /// <summary>
        /// Nullable color, so a list can carry no color at all. The second constructor always
        /// leaves it null.
        /// </summary>
        private readonly int? _color;
        /// <summary>
        /// Stored as the caller's array, not a copy, so changes the caller makes later show through
        /// GroupIds.
        /// </summary>
        private readonly int[] _groupIds;
        private readonly int _folderId;
        private readonly string _name;
        private readonly string _globalKey;
        public int GroupListId
        {
            get { return _groupListId; }
        }
        public bool DeleteWhenNotUsed
        {
            get { return _deleteWhenNotUsed; }
        }
        public int? Color
        {
            get { return _color; }
        }
        public int[] GroupIds
        {
            get { return _groupIds; }
        }
        public int FolderId
        {
            get { return _folderId; }
        }
        public string Name
        {
            get { return _name; }
        }
        public string GlobalKey
        {
            get { return _globalKey; }
        }
        /// <summary>
        /// FolderId stays 0 here, and Name and GlobalKey stay null.
        /// </summary>
        public SourceGroupList(int groupListId, bool deleteWhenNotUsed, int? color, int[] groupIds)
        {
            _groupListId = groupListId;
            _deleteWhenNotUsed = deleteWhenNotUsed;
            _color = color;
            _groupIds = groupIds;
        }
        /// <summary>
        /// DeleteWhenNotUsed stays false and Color stays null here.
        /// </summary>
        public SourceGroupList(int Id, int FolderId, string Name, string GlobalKey, int[] Groups)
        {
            _groupListId = Id;
            _folderId = FolderId;
            _name = Name;
            _globalKey = GlobalKey;
            _groupIds = Groups;
        }
    }
}
