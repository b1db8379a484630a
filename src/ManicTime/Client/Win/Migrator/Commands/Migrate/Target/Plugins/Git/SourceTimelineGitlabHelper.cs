/*
 * Converts a Gitlab entry's JSON text data into a property map with the keys project and
 * commit_message.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.Gitlab;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.Git
{
	public static class SourceTimelineGitlabHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceGitlabTextData = GitlabTextData.Deserialize(textData);

			properties = new Dictionary<string, object>
			{
				{ "project", sourceGitlabTextData.ProjectName },
				{ "commit_message", sourceGitlabTextData.CommitMessage },
			};
			// Always returns true. A parse failure shows up as an exception from Deserialize,
			// never as a false result.
			return true;
		}
	}
}
