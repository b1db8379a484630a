/*
 * Converts each server stored in the source database into a SettingsServerDto and picks one server
 * as the active one. It reads servers, server documents, timeline shares and timelines. For each
 * server it gathers the timelines shared with it and its first matching document, then passes them
 * to ServerSettingsHelper.CreateServerDto. Each source server id is recorded against its new DTO
 * id in migrationInfo.ServerIdsMap for later steps. The result pairs the active server's id (null
 * when there are no servers) with the DTO array.
 */
using System;
using System.Linq;
using System.Threading;
using ManicTime.Client.Win.Migrator.Commands.Migrate;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Server;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.Server;

internal static class ServerSettingsMigration
{
    public static Tuple<int?, SettingsServerDto[]> MigrateServerSettings(SourceDatabaseReader reader, MigrationOptions options, MigrationInfo migrationInfo, CancellationToken cancellationToken)
    {
        var servers = reader.GetServers(cancellationToken).ToArray();
        var documents = reader.GetServerDocuments(cancellationToken).ToArray();
        var timelineShares = reader.GetTimelineShares(cancellationToken).ToArray();
        var sourceTimelines = reader.GetTimelines(cancellationToken);

        // With no servers the active id is null and the array is empty, and ServerIdsMap is left
        // untouched.
        if (!servers.Any())
            return new Tuple<int?, SettingsServerDto[]>(null, new SettingsServerDto[0]);

        // Prefers the first server in Active state, then the first primary one, then simply the
        // first server. For example, servers [A primary, B active] pick B. First() cannot throw
        // here because the empty case has already returned.
        var activeServer = servers.FirstOrDefault(server => server.State == SourceServerState.Active)
            ?? servers.FirstOrDefault(server => server.IsPrimary)
            ?? servers.First();

        var serverDtos = servers.Select(server =>
        {
            var serverTimelines = timelineShares
                .Where(share => share.ServerId == server.Id)
                .Select(share => sourceTimelines.Single(timeline => timeline.GetId() == share.TimelineId))
                .ToArray();

            var serverDto = ServerSettingsHelper.CreateServerDto(server,
                documents.FirstOrDefault(document => document.ServerId == server.Id),
                serverTimelines,
                ReferenceEquals(server, activeServer),
                options);

            // Filled while the DTOs are built, so the map is complete only after ToArray has run
            // the whole selection.
            migrationInfo.ServerIdsMap.Add(server.Id, serverDto.Id);

            return serverDto;
        }).ToArray();

        return new Tuple<int?, SettingsServerDto[]>(activeServer.Id, serverDtos);
    }
}
