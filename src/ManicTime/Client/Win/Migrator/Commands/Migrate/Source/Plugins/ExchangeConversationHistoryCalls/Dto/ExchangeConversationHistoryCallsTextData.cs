/*
 * Deserialize parses JSON into this wrapper. Its only property, Conversation, holds the nested
 * ExchangeConversation, or null when the JSON lacks it.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ExchangeConversationHistoryCalls.Dto
{
    public class ExchangeConversationHistoryCallsTextData
    {
        public ExchangeConversation Conversation { get; set; }

        public static ExchangeConversationHistoryCallsTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<ExchangeConversationHistoryCallsTextData>(textData);
        }
    }
}
