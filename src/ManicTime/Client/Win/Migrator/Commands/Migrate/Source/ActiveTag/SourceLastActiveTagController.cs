/*
 * Data holder with one settable ControllerName string, null until assigned.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.ActiveTag
{
    public class SourceLastActiveTagController
    {
        public string ControllerName { get; set; }
    }
}
