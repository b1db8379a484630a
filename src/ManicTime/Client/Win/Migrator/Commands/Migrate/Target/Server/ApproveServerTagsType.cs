/*
 * Tag approval modes numbered 0 to 2. AllTags is the default value.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Server
{
    public enum ApproveServerTagsType
    {
        AllTags = 0,
        AllTagsGroups = 1,
        MyTagsAndGroups = 2
    }
}
