/*
 * Builds the settings DTO for one server from its source record: a fresh GUID id, the agent
 * address and token, a paused flag, the approval type and one timeline entry per source timeline.
 */
using System;
using System.Linq;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Server
{
    public static class ServerSettingsHelper
    {
        public static SettingsServerDto CreateServerDto(SourceServer server, SourceServerDocument document,
            SourceTimeline[] timelines, bool isActive, MigrationOptions options)
        {
            return new SettingsServerDto
            {
                Id = Guid.NewGuid().ToString(),
                Url = server.AgentAddress,
                AccessToken = server.AgentToken,
                IsSyncPaused = !isActive,
                ApproveTagsType = SettingsServerDto.ApproveServerTagsTypeMap.GetFirst((ApproveServerTagsType)server.ApproveServerTagsType),
                Timelines = timelines
                    .Select(timeline => new SettingsServerTimelineDto { SchemaName = timeline.GetSchemaName(), Home = timeline.GlobalKey })
                    .ToArray()
            };
        }
    }
}
