/*
 * Holds a conversation topic and a subject, with a helper that picks which one to show.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ExchangeConversationHistoryCalls.Dto
{
    public class ExchangeConversation
    {
        public string ConversationTopic { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Returns Subject unless it is null, empty or whitespace. In that case it falls back to
        /// ConversationTopic, which may itself be null.
        /// </summary>
        public string GetUserFriendlyOrDefaultSubject()
        {
            return string.IsNullOrWhiteSpace(Subject) ? ConversationTopic : Subject;
        }
    }
}
