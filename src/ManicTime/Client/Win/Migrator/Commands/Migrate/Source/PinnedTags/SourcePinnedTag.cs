/*
 * Settable holder for one pinned entry's array of tag strings, null until assigned.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.PinnedTags
{
    public class SourcePinnedTag
    {
        private string[] _tags;
        public string[] Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
    }
}
