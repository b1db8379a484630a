/*
 * Immutable description of a source folder, built by one of two constructors that fill different
 * fields. Any field a constructor does not assign keeps its default value.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source
{
    public class SourceFolder
    {
        private readonly int _folderId;
        private readonly string _displayName;
        private readonly int _color;
        private readonly string _key;
        private readonly int _parentId;
        public int FolderId
        {
            get { return _folderId; }
        }
        public string DisplayName
        {
            get { return _displayName; }
        }
        public int Color
        {
            get { return _color; }
        }
        public string Key
        {
            get { return _key; }
        }
        public int ParentId
        {
            get { return _parentId; }
        }
        /// <summary>
        /// ParentId is not set here and stays 0.
        /// </summary>
        public SourceFolder(int folderId, string displayName, int color, string key)
        {
            _folderId = folderId;
            _displayName = displayName;
            _color = color;
            _key = key;
        }
        /// <summary>
        /// Color is not set here and stays 0. The parameter names here are the ones named-argument
        /// callers must use.
        /// </summary>
        public SourceFolder(int Id, int ParentId, string Name, string GlobalKey)
        {
            _folderId = Id;
            _parentId = ParentId;
            _displayName = Name;
            _key = GlobalKey;
        }
    }
}
