/*
 * Server states: Inactive is 0 and the default, Active is 1.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server
{
    public enum SourceServerState
    {
        Inactive = 0,
        Active = 1
    }
}
