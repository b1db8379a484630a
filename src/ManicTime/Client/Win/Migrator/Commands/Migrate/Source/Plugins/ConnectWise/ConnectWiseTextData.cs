/*
 * JSON shape of a ConnectWise entry's text data: member identifier, ticket summary and notes.
 * Deserialize reads it from a JSON string with Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ConnectWise
{
    public class ConnectWiseTextData
    {
        public string MemberIdentifier { get; set; }

        public string TicketSummary { get; set; }

        public string Notes { get; set; }

        public static ConnectWiseTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<ConnectWiseTextData>(textData);
        }
    }
}
