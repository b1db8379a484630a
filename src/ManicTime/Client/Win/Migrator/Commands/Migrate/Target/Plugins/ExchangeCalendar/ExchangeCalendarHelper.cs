/*
 * Maps serialized Exchange calendar text to a property dictionary for the target timeline. The
 * text is deserialized, then subject, organizer and both attendee lists are read from its
 * ClientData and stored under snake_case keys.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ExchangeCalendar.Dto;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ExchangeCalendar
{
	public static class ExchangeCalendarHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceTextData = ExchangeCalendarTextData.Deserialize(textData);

			properties = new Dictionary<string, object>
			{
				{ "subject", sourceTextData.ClientData.Subject },
				{ "organizer", sourceTextData.ClientData.Organizer },
				{ "required_attendees", sourceTextData.ClientData.RequiredAttendees },
				{ "optional_attendees", sourceTextData.ClientData.OptionalAttendees },
			};
			// Returns true in every case, so the result never signals a failure.
			return true;
		}
	}
}
