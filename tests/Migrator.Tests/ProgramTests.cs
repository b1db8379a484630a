/*
 * Tests the command layer: a block-synchronization run with its heartbeat file, the exit code of
 * an unsupported command in a child process, and command-line parsing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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

            // The heartbeat must already exist when RunAsync returns its task, starting with the
            // process id before a space, and the run must stay incomplete until cancelled.
            var run = container.Resolve<ApplicationController>().RunAsync(cancellationTokenSource.Token);

            Assert.True(File.Exists(heartbeat));
            Assert.Equal(Environment.ProcessId.ToString(), File.ReadAllText(heartbeat).Split(' ')[0]);
            Assert.False(run.IsCompleted);

            cancellationTokenSource.Cancel();

            // Cancellation ends the run with exit code 0 and removes the heartbeat.
            Assert.Equal(0, await run);
            Assert.False(File.Exists(heartbeat));
        }

        [Fact]
        public void AnotherCommandIsUnsupportedAndItsExitCodeLogged()
        {
            // Runs the built Migrator executable beside the test assembly, so the exit code path
            // is tested end to end.
            var startInfo = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "Migrator")) { RedirectStandardOutput = true };
            foreach (var argument in new[] { "migrate", "dataDir", Path.GetTempPath() })
                startInfo.ArgumentList.Add(argument);

            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                // The migrate command is rejected with exit code 1, and that code is logged to
                // standard output.
                Assert.Equal(1, process.ExitCode);
                Assert.Contains("MigratorProcess: Used exit code: 1", output);
            }
        }

        [Fact]
        public void ParserReadsValuesAndSwitches()
        {
            var result = CommandLineParser.Parse(
                new[] { "block-synchronization", "DATADIR", "dir", "unknown", "profiler", "dataDir", "second", "password" },
                CommandLineParameters.All);

            // Names match case-insensitively, unknown names are skipped, a switch takes an empty
            // value, the first value of a repeated name wins, and the trailing password without a
            // value is absent.
            Assert.Equal("block-synchronization", result.Command);
            Assert.Equal(new Dictionary<string, string> { { "dataDir", "dir" }, { "profiler", "" } }, result.Parameters);
            // No arguments at all give a null result.
            Assert.Null(CommandLineParser.Parse(new string[0], CommandLineParameters.All));
        }
    }
}
