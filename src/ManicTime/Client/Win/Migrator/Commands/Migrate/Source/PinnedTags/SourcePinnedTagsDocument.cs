/*
 * Settable wrapper around an array of SourcePinnedTag items. The array starts null and is returned
 * as it was stored.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.PinnedTags
{
    public class SourcePinnedTagsDocument
    {
        private SourcePinnedTag[] _pinnedTagItems;
        public SourcePinnedTag[] PinnedTagItems
        {
            get { return _pinnedTagItems; }
            set { _pinnedTagItems = value; }
        }
    }
}
