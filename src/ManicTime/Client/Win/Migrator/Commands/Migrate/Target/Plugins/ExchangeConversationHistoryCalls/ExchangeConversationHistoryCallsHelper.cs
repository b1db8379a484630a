/*
 * Converts serialized conversation-history call text into target properties. The deserialized
 * Conversation supplies its topic as the title and a subject chosen by
 * GetUserFriendlyOrDefaultSubject.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ExchangeConversationHistoryCalls.Dto;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ExchangeConversationHistoryCalls
{
	public static class ExchangeConversationHistoryCallsHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceMtTextData = ExchangeConversationHistoryCallsTextData.Deserialize(textData);

			// Both entries read from the same Conversation object, so deserialization must yield a
			// non-null Conversation.
			properties = new Dictionary<string, object>
			{
				{ "title", sourceMtTextData.Conversation.ConversationTopic },
				{ "subject", sourceMtTextData.Conversation.GetUserFriendlyOrDefaultSubject() },
			};
			return true;
		}
	}
}
