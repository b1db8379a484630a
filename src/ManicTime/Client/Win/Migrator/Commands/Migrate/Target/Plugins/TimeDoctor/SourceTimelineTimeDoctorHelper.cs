/*
 * Converts a TimeDoctor entry's JSON text data into a property map with the keys project and task.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.TimeDoctor;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.TimeDoctor
{
	public static class SourceTimelineTimeDoctorHelper
	{
		/// <summary>
		/// Migrate mt4 source to target timeline
		/// </summary>
		public static bool MigrateTargetValues(string textData, out Dictionary<string, object> properties)
		{
			var sourceTimeDoctorTextData = TimeDoctorTextData.Deserialize(textData);

			properties = new Dictionary<string, object>
			{
				{ "project", sourceTimeDoctorTextData.ProjectName },
				{ "task", sourceTimeDoctorTextData.TaskName },
			};
			// Always returns true. Malformed JSON throws from Deserialize before this point is
			// reached.
			return true;
		}
	}
}
