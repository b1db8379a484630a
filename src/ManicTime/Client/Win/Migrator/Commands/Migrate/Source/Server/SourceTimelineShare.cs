/*
 * Settable record of one timeline share. It holds the share's own id, the server and timeline ids
 * it links, a token, an access string and a URL. Values are stored as given, with no validation.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server
{
    public class SourceTimelineShare
    {
        private int _id;
        private int _serverId;
        private int _timelineId;
        /// <summary>
        /// Stored as an int, unlike the string AgentToken on SourceServer.
        /// </summary>
        private int _token;
        private string _access;
        private string _url;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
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
        public int Token
        {
            get { return _token; }
            set { _token = value; }
        }
        public string Access
        {
            get { return _access; }
            set { _access = value; }
        }
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
