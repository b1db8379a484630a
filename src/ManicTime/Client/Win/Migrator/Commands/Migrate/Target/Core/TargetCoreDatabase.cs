/*
 * Declares a target database class with no members or state.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Core
{
    public class TargetCoreDatabase
    {
    }
}
