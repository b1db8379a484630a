/*
 * Settable record of one server entry. It holds an int id, a name, an agent address and token, a
 * tag-settings string, how server tags are approved, the active state and a primary flag.
 * ServerSettingsHelper.CreateServerDto reads AgentAddress, AgentToken and ApproveServerTagsType
 * from it.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server
{
    public class SourceServer
    {
        private int _id;
        private string _name;
        private string _agentAddress;
        private string _agentToken;
        /// <summary>
        /// Held as a string. Nothing here parses it into a date or any other type.
        /// </summary>
        private string _tagSettingsUpdated;
        /// <summary>
        /// Defaults to the enum's 0 value when never set.
        /// </summary>
        private ApproveServerTagsType _approveServerTagsType;
        /// <summary>
        /// Defaults to Inactive, the enum's 0 value.
        /// </summary>
        private SourceServerState _state;
        private bool _isPrimary;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string AgentAddress
        {
            get { return _agentAddress; }
            set { _agentAddress = value; }
        }
        public string AgentToken
        {
            get { return _agentToken; }
            set { _agentToken = value; }
        }
        public string TagSettingsUpdated
        {
            get { return _tagSettingsUpdated; }
            set { _tagSettingsUpdated = value; }
        }
        public ApproveServerTagsType ApproveServerTagsType
        {
            get { return _approveServerTagsType; }
            set { _approveServerTagsType = value; }
        }
        public SourceServerState State
        {
            get { return _state; }
            set { _state = value; }
        }
        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }
    }
}
