/*
 * Carries the state of one migration: two int-keyed maps, created empty for callers to fill, plus
 * the MigrationHelper given at construction. The maps are get-only, so their contents can change
 * but the dictionary instances cannot be replaced.
 */
using System.Collections.Generic;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Core;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate
{
    public class MigrationInfo
    {
        public Dictionary<int, TargetTimeline> TimelinesMap { get; } = new Dictionary<int, TargetTimeline>();

        public Dictionary<int, string> ServerIdsMap { get; } = new Dictionary<int, string>();

        public MigrationHelper MigrationHelper { get; }

        public MigrationInfo(MigrationHelper migrationHelper)
        {
            MigrationHelper = migrationHelper;
        }
    }
}
