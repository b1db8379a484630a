using System;
using System.Linq;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Plugins.ServerTimeline
{
	public static class ServerTimelineHelper
	{
		/// <summary>
		/// Detect sourceTimeline and migrate to targetTimelineKey
		/// </summary>
		/// <param name="timelineKey">
		/// return variable that give us timeline key over this function
		/// </param>
		/// <param name="sourceAddress">
		/// value that is changed to the address that formated suitable for mt5
		/// </param>
		public static bool MigrateTargetValues(SourceTimeline sourceTimeline, out string timelineKey, out string sourceAddress, MigrationInfo migrationInfo)
		{
			string timelineKeyString = null;

			// Out parameters must be set before any early return, so timelineKey is null when
			// parsing fails.
			timelineKey = timelineKeyString;

			sourceAddress = sourceTimeline.SourceAddress;

			// Expects exactly three parts: a numeric plugin id, the timeline key, and a third part
			// that is dropped.
			var sourceAddreses = sourceAddress.Split(TimelineId.SEPARATOR, StringSplitOptions.None);
			if (sourceAddreses.Length != 3)
				return false;

			if (!int.TryParse(sourceAddreses[0], out var pluginId))
				return false;
			if (!migrationInfo.MigrationHelper.TryDetectServerPluginKeyByPluginId(pluginId, out var pluginKey))
				return false;

			timelineKeyString = sourceAddreses[1];
			timelineKey = timelineKeyString;

			// A key already used by a view timeline returns false, but timelineKey stays set.
			if (migrationInfo.MigrationHelper.GetViewTimelines().ToList()
				.Any(x => x.Key == timelineKeyString))
			{
				return false;
			}

			// Turns "<id><sep><key><sep><x>" into "<pluginKey><sep><key>".
			sourceAddress = $"{pluginKey}{TimelineId.SEPARATOR}{timelineKey}";
			return true;
		}
	}
}
