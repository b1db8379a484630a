/*
 * Declares a migration options class with no members, so instances carry no data.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate
{
    public class MigrationOptions
    {
    }
}
