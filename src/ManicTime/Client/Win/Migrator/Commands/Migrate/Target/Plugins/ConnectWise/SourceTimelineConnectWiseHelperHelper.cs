using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ConnectWise;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ConnectWise
{
	public static class SourceTimelineConnectWiseHelperHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		/// <param name="viewTimelineKey">Dynamic view timeline key that will search in target timelines</param>
		public static bool MigrateTargetValues(string textData, out string viewTimelineKey, out Dictionary<string, object> properties)
		{
			var sourceConnectWiseTextData = ConnectWiseTextData.Deserialize(textData);

			viewTimelineKey = sourceConnectWiseTextData.MemberIdentifier;

			properties = new Dictionary<string, object>
			{
				{ "ticket_summary", sourceConnectWiseTextData.TicketSummary },
				{ "notes", sourceConnectWiseTextData.Notes },
			};
			return true;
		}
	}
}
