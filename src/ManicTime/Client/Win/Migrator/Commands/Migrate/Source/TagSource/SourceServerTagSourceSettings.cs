/*
 * Mutable settings object that carries a single server id.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.TagSource
{
    public class SourceServerTagSourceSettings
    {
        private int _serverId;
        public int ServerId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
    }
}
