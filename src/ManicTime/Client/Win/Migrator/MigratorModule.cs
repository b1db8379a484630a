/*
 * Registers the migrator's services in an Autofac container: the application and startup
 * controllers, the target databases, the document store and the helpers they depend on. File
 * locations are built from the data directory given on the command line through
 * GetDataDirFileName, so CommandLineParserResult must be resolvable from the container before any
 * of these are created. Every registration is a single shared instance except the settings
 * snapshot and the string protector, which get Autofac's default of a new instance on each
 * resolve.
 */
using System.IO;
using Autofac;
using ManicTime.Client.Win.Migrator.CommandLineParsing;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Target.RecentSearch;
using Oblatix.ManicTime.Shared.AppSettings;
using Oblatix.ManicTime.Shared.StartupServices;
using Shared.Storage.AppSettings;
using Shared.Storage.DocumentDb;
using Shared.Storage.QuickBooksSettings;
using Shared.Storage.Sqlite;
using Shared.Storage.Sqlite.DocumentDb;
using Shared.Storage.Timesheets;

namespace ManicTime.Client.Win.Migrator
{
    public class MigratorModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ApplicationController>().SingleInstance();
            builder.RegisterType<StartupServiceController>().SingleInstance();
            // The registry file is named after the command itself, so a data directory of C:\Data
            // with the command block-synchronization gives C:\Data\block-synchronization.
            builder.Register<IStartupServiceRegistry>(c => new StartupServiceRegistry(GetDataDirFileName(c, c.Resolve<CommandLineParserResult>().Command)))
                .SingleInstance();
            builder.RegisterType<Commands.Migrate.Target.Core.TargetCoreDatabase>().SingleInstance();
            builder.RegisterType<Commands.Migrate.Target.Statistics.StatisticsDatabase>().SingleInstance();
            builder.RegisterType<TimesheetDatabase>().SingleInstance();
            builder.RegisterType<SettingsDatabase>().SingleInstance();
            builder.RegisterType<Commands.Migrate.Target.ActiveTag.LastActiveTagDatabase>().SingleInstance();
            builder.RegisterType<RecentSearchesDatabase>().SingleInstance();
            builder.RegisterType<QuickBooksSettingsDatabase>().SingleInstance();
            builder
                .Register<IGlobalAppSettingsSnapshot>(c => new GlobalAppSettingsSnapshot(c.Resolve<GlobalAppSettings>()));

            builder.Register(c => new SqliteDocumentDatabaseProvider(c.Resolve<ISqliteDatabaseProvider>(), GetDataDirFileName(c, "Documents.db")))
                .SingleInstance();
            builder.RegisterType<Shared.Storage.Sqlite.Sequences.SqliteSequence>().SingleInstance();
            // Exposed only as DocumentDatabase, so consumers must ask for the base type; the
            // provider and sequence it wraps are the shared instances registered above.
            builder.Register(c => new SqlDocumentDatabase(c.Resolve<SqliteDocumentDatabaseProvider>(),
                c.Resolve<Shared.Storage.Sqlite.Sequences.SqliteSequence>())).As<DocumentDatabase>().SingleInstance();
            builder.RegisterType<Commands.Migrate.Target.TagSource.TagSourceInstanceDatabase>().SingleInstance();
            builder.RegisterType<Commands.Migrate.Target.TagSource.TagCombinationListDatabase>().SingleInstance();

            builder.RegisterType<DpapiStringProtector>().As<IStringProtector>();
            builder.RegisterType<Commands.Migrate.ProgressReport>().SingleInstance();
        }

        private static string GetDataDirFileName(IComponentContext context, string fileName)
        {
            return Path.Combine(context.Resolve<CommandLineParserResult>().Parameters[CommandLineParameters.DataDir.Name], fileName);
        }
    }
}
