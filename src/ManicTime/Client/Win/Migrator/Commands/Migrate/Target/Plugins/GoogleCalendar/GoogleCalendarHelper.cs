using System.Collections.Generic;
using Finkit.ManicTime.Common.Extensions;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.GoogleCalendar;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.GoogleCalendar
{
	public static class GoogleCalendarHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		/// <param name="viewTimelineKey">Dynamic view timeline key that will search in target timelines</param>
		public static bool MigrateTargetValues(string textData, out string viewTimelineKey, out Dictionary<string, object> properties)
		{
			// Migrates the stored calendar data to target properties. Never returns false.
			var sourceTextData = GoogleCalendarTextData.Deserialize(textData);

			// The calendar info id becomes the key used to find the matching target view timeline.
			viewTimelineKey = sourceTextData.GetClientCalendarInfoId();

			// Both keys are always written, even with null values.
			properties = new Dictionary<string, object>
			{
				{ "title", sourceTextData.GetTitle() },
				{ "location", sourceTextData.Location },
			};
			return true;
		}
	}
}
