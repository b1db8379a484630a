/*
 * Immutable holder of a timeline key, set once by the constructor. Null is accepted.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Core
{
    public class TargetTimeline
    {
        public string Key { get; }

        public TargetTimeline(string key)
        {
            Key = key;
        }
    }
}
