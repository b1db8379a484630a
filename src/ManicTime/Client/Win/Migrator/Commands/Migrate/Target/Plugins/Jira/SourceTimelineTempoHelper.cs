using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.Tempo;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Jira
{
	public static class SourceTimelineTempoHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		/// <param name="viewTimelineKey">Dynamic view timeline key that will search in target timelines</param>
		public static bool MigrateTargetValues(string textData, out string viewTimelineKey, out Dictionary<string, object> properties)
		{
			var sourceTempoTextData = TempoTextData.Deserialize(textData);

			viewTimelineKey = sourceTempoTextData.WorkerKey;

			properties = new Dictionary<string, object>
			{
				{ "issue_key", sourceTempoTextData.IssueKey },
				{ "comment", sourceTempoTextData.Comment },
			};
			return true;
		}
	}
}
