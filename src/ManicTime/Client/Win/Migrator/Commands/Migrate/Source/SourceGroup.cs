namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceGroup
    {
        private readonly int _groupId;
        private readonly string _displayName;
        private readonly int _color;
        private readonly byte[] _icon16;
        private readonly byte[] _icon32;
        private readonly int? _folderId;
        private readonly string _textData;
        private readonly string _key;
        private readonly bool _deleteWhenNotUsed;
        private readonly bool _skipColor;
        public int GroupId
        {
            get { return _groupId; }
        }
        public string DisplayName
        {
            get { return _displayName; }
        }
        public int Color
        {
            get { return _color; }
        }
        public byte[] Icon16
        {
            get { return _icon16; }
        }
        public byte[] Icon32
        {
            get { return _icon32; }
        }
        public int? FolderId
        {
            get { return _folderId; }
        }
        public string TextData
        {
            get { return _textData; }
        }
        public string Key
        {
            get { return _key; }
        }
        public bool DeleteWhenNotUsed
        {
            get { return _deleteWhenNotUsed; }
        }
        public bool SkipColor
        {
            get { return _skipColor; }
        }
        public SourceGroup(int groupId, string displayName, int color, byte[] icon16, byte[] icon32, int? folderId,
            string textData, string key, bool deleteWhenNotUsed, bool skipColor)
        {
            _groupId = groupId;
            _displayName = displayName;
            _color = color;
            _icon16 = icon16;
            _icon32 = icon32;
            _folderId = folderId;
            _textData = textData;
            _key = key;
            _deleteWhenNotUsed = deleteWhenNotUsed;
            _skipColor = skipColor;
        }

        public SourceGroup WithoutFolder()
        {
            return new SourceGroup(
                groupId: GroupId,
                displayName: DisplayName,
                color: Color,
                icon16: Icon16,
                icon32: Icon32,
                folderId: null,
                textData: TextData,
                key: Key,
                deleteWhenNotUsed: DeleteWhenNotUsed,
                skipColor: SkipColor);
        }
    }
}
