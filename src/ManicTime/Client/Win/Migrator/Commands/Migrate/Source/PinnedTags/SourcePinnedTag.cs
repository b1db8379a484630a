namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.PinnedTags
{
    public class SourcePinnedTag
    {
        private string[] _tags;
        private string _notes;
        public string[] Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }
    }
}
