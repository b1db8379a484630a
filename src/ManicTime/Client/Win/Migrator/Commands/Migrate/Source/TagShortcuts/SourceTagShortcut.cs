/*
 * Mutable record of a tag shortcut: the tag groups it applies, optional notes, and the key
 * character bound to it.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.TagShortcuts
{
    public class SourceTagShortcut
    {
        private string[] _tagGroups;
        private string _notes;
        /// <summary>
        /// A char that is never set holds '\0'.
        /// </summary>
        private char _key;
        public string[] TagGroups
        {
            get { return _tagGroups; }
            set { _tagGroups = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public char Key
        {
            get { return _key; }
            set { _key = value; }
        }
    }
}
