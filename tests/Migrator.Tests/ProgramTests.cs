using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ManicTime.Client.Win.Migrator;
using ManicTime.Client.Win.Migrator.CommandLineParsing;
using Xunit;

namespace Migrator.Tests
{
    public class ProgramTests
    {
        [Fact]
        public async Task BlockSynchronizationKeepsAHeartbeatUntilCancelled()
        {
            var dataDir = Directory.CreateTempSubdirectory().FullName;
            var heartbeat = Path.Combine(dataDir, "block-synchronization");
            var container = ContainerFactory.CreateContainer(new[] { "block-synchronization", "dataDir", dataDir });
            var cancellationTokenSource = new CancellationTokenSource();

            var run = container.Resolve<ApplicationController>().RunAsync(cancellationTokenSource.Token);

            Assert.True(File.Exists(heartbeat));
            Assert.Equal(Environment.ProcessId.ToString(), File.ReadAllText(heartbeat).Split(' ')[0]);
            Assert.False(run.IsCompleted);

            cancellationTokenSource.Cancel();

            Assert.Equal(0, await run);
            Assert.False(File.Exists(heartbeat));
        }

        [Fact]
        public async Task AnotherCommandIsUnsupported()
        {
            var container = ContainerFactory.CreateContainer(new[] { "migrate", "dataDir", Path.GetTempPath() });

            Assert.Equal(1, await container.Resolve<ApplicationController>().RunAsync(CancellationToken.None));
        }

        [Fact]
        public void ParserReadsValuesAndSwitches()
        {
            var result = CommandLineParser.Parse(
                new[] { "block-synchronization", "DATADIR", "dir", "unknown", "profiler", "dataDir", "second", "password" },
                CommandLineParameters.All);

            Assert.Equal("block-synchronization", result.Command);
            Assert.Equal(new Dictionary<string, string> { { "dataDir", "dir" }, { "profiler", "" } }, result.Parameters);
            Assert.Null(CommandLineParser.Parse(new string[0], CommandLineParameters.All));
        }
    }
}
