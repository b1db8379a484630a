/*
 * Immutable description of a source group: its display data, icons, folder link, text blob, key
 * and flags. There are two constructors. The first sets every field and has optional trailing
 * parameters. The second takes a different column set and leaves the icons, text data and deletion
 * and skip-color flags at their defaults. WithoutFolder produces the same group detached from any
 * folder.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceGroup
    {
        private readonly int _groupId;
        private readonly string _displayName;
        private readonly int _color;
        /// <summary>
        /// Icon byte arrays are stored as passed, so the caller and this instance share the same
        /// array.
        /// </summary>
        private readonly byte[] _icon16;
        private readonly byte[] _icon32;
        /// <summary>
        /// Nullable so a group can exist without a folder. Only the first constructor and
        /// WithoutFolder can leave it null.
        /// </summary>
        private readonly int? _folderId;
        /// <summary>
        /// Raw text blob as read from the source. It is kept unparsed here.
        /// </summary>
        private readonly string _textData;
        private readonly string _key;
        private readonly bool _deleteWhenNotUsed;
        private readonly bool _skipColor;
        private readonly string _colorName;
        private readonly string _rawColorName;
        private readonly string _tagDefaultKey;
        private readonly bool _isHidden;
        private readonly bool _isFavorite;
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
        public string ColorName
        {
            get { return _colorName; }
        }
        public string RawColorName
        {
            get { return _rawColorName; }
        }
        public string TagDefaultKey
        {
            get { return _tagDefaultKey; }
        }
        public bool IsHidden
        {
            get { return _isHidden; }
        }
        public bool IsFavorite
        {
            get { return _isFavorite; }
        }
        /// <summary>
        /// The optional parameters default to null and false, so a caller that omits them gets no
        /// color names, no tag default key, and a group that is neither hidden nor favorite.
        /// </summary>
        public SourceGroup(int groupId, string displayName, int color, byte[] icon16, byte[] icon32, int? folderId,
            string textData, string key, bool deleteWhenNotUsed, bool skipColor, string colorName = null,
            string rawColorName = null, string tagDefaultKey = null, bool isHidden = false, bool isFavorite = false)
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
            _colorName = colorName;
            _rawColorName = rawColorName;
            _tagDefaultKey = tagDefaultKey;
            _isHidden = isHidden;
            _isFavorite = isFavorite;
        }
        /// <summary>
        /// FolderId arrives as a plain int, so a group built here always has a folder id, even 0.
        /// RawColorRgb becomes Color. Icons and TextData stay null, and DeleteWhenNotUsed and
        /// SkipColor stay false.
        /// </summary>
        public SourceGroup(int Id, string Name, int FolderId, string ColorName, string RawColorName, int RawColorRgb,
            string GlobalKey, string TagDefaultKey, bool IsHidden, bool IsFavorite)
        {
            _groupId = Id;
            _displayName = Name;
            _folderId = FolderId;
            _colorName = ColorName;
            _rawColorName = RawColorName;
            _color = RawColorRgb;
            _key = GlobalKey;
            _tagDefaultKey = TagDefaultKey;
            _isHidden = IsHidden;
            _isFavorite = IsFavorite;
        }

        /// <summary>
        /// Builds a new instance instead of changing this one, because every field is readonly. All
        /// values are carried over and only FolderId is set to null. The icon arrays are passed by
        /// reference, so both instances point to the same arrays.
        /// </summary>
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
                skipColor: SkipColor,
                colorName: ColorName,
                rawColorName: RawColorName,
                tagDefaultKey: TagDefaultKey,
                isHidden: IsHidden,
                isFavorite: IsFavorite);
        }
    }
}
