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
			var sourceUserPresenceTextData = GoogleCalendarTextData.Deserialize(textData);

			viewTimelineKey = sourceUserPresenceTextData.GetClientCalendarInfoId();

			properties = new Dictionary<string, object>
			{
				{ "title", sourceUserPresenceTextData.GetTitle() },
				{ "location", sourceUserPresenceTextData.Location },
			};
			return true;
		}
	}
}
