/*
 * Builds the application's Autofac container from command-line arguments. It parses them against
 * all known parameters and turns profiling on if the profiler parameter is present. It then
 * configures the application with this assembly and the parse result.
 */
using Autofac;
using CyveTor.Client.Win.Migrator.Infrastructure;
using ManicTime.Client.Win.Migrator.CommandLineParsing;
using Oblatix.ManicTime.Shared.Database;

namespace ManicTime.Client.Win.Migrator
{
    public static class ContainerFactory
    {
        public static IContainer CreateContainer(string[] args)
        {
            var commandLineParserResult = CommandLineParser.Parse(args, CommandLineParameters.All);

            // Set before Configure runs, so anything built while the container is configured
            // already sees the flag.
            Profiler.IsEnabled = commandLineParserResult.Parameters.ContainsKey(CommandLineParameters.Profiler.Name);

            return new ApplicationConfigurator()
                .WithAssembly(typeof(ContainerFactory).Assembly)
                .WithInstance(commandLineParserResult)
                .Configure()
                .Resolve<IContainer>();
        }
    }
}
