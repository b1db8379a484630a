/*
 * Declares a tag source instance class with no members or behaviour.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.TagSource
{
    public class TagSourceInstanceDatabase
    {
    }
}
