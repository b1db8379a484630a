/*
 * Links an int server id to an int timeline id, both defaulting to 0. CreateServerDto takes one of
 * these alongside the SourceServer.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server
{
    public class SourceServerDocument
    {
        private int _serverId;
        private int _timelineId;
        public int ServerId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        public int TimelineId
        {
            get { return _timelineId; }
            set { _timelineId = value; }
        }
    }
}
