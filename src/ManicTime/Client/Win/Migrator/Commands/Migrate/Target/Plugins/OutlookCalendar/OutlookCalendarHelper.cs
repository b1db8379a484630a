/*
 * Deserializes Outlook calendar text and stores its subject and location as the target properties.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.OutlookCalendar;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.OutlookCalendar
{
	public static class OutlookCalendarHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceTextData = OutlookCalendarTextData.Deserialize(textData);

			// The null-conditional reads let a null deserialization result still produce both
			// keys, each holding null, instead of throwing.
			properties = new Dictionary<string, object>
			{
				{ "subject", sourceTextData?.Subject },
				{ "location", sourceTextData?.Location },
			};
			return true;
		}
	}
}
