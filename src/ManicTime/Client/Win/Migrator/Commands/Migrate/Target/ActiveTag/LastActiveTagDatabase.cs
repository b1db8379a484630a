/*
 * Declares a class with no members, holding no state or behaviour.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.ActiveTag
{
    public class LastActiveTagDatabase
    {
    }
}
