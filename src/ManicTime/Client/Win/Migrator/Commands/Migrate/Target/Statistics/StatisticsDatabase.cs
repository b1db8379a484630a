/*
 * Declares a statistics database class with no members or behaviour.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Statistics
{
    public class StatisticsDatabase
    {
    }
}
