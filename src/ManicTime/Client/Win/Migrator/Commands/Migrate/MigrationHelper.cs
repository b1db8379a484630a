/*
 * Holds two lookups passed in at construction and exposes them read-only to migration code. The
 * first maps a plugin id to a server plugin key. The second is a sequence of view timelines. Both
 * references are stored as given, with no copy or null check.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Core;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate
{
    public class MigrationHelper
    {
        private readonly IReadOnlyDictionary<int, string> serverPluginKeysByPluginId;
        private readonly IEnumerable<TargetTimeline> viewTimelines;

        public MigrationHelper(IReadOnlyDictionary<int, string> serverPluginKeysByPluginId, IEnumerable<TargetTimeline> viewTimelines)
        {
            this.serverPluginKeysByPluginId = serverPluginKeysByPluginId;
            this.viewTimelines = viewTimelines;
        }

        /// <summary>
        /// Returns false and sets pluginKey to null when the id has no entry. An id that is mapped
        /// to a null key still returns true.
        /// </summary>
        public bool TryDetectServerPluginKeyByPluginId(int pluginId, out string pluginKey)
        {
            return serverPluginKeysByPluginId.TryGetValue(pluginId, out pluginKey);
        }

        public IEnumerable<TargetTimeline> GetViewTimelines()
        {
            return viewTimelines;
        }
    }
}
