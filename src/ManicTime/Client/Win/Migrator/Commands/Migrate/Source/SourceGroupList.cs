namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceGroupList
    {
        private readonly int _groupListId;
        private readonly bool _deleteWhenNotUsed;
        private readonly int? _color;
        private readonly int[] _groupIds;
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
        public SourceGroupList(int groupListId, bool deleteWhenNotUsed, int? color, int[] groupIds)
        {
            _groupListId = groupListId;
            _deleteWhenNotUsed = deleteWhenNotUsed;
            _color = color;
            _groupIds = groupIds;
        }
    }
}
