/*
 * Turns a raw argument array into a command name and a map of recognized switch values. The first
 * argument is always the command. Each later argument is looked up in the supplied list, and
 * arguments that match nothing are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ManicTime.Client.Win.Migrator.CommandLineParsing
{
    public class CommandLineParser
    {
        public static CommandLineParserResult Parse(string[] args, params CommandLineParameter[] commandLineParameters)
        {
            if (args.Length < 1)
            {
                // An empty array yields null, so callers must check for it before reading Command.
                return null;
            }
            string command = args[0];
            Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            int i = 1;
            while (i < args.Length)
            {
                CommandLineParameter commandLineParameter = commandLineParameters.FirstOrDefault((x) =>
                    x.Name.Equals(args[i], StringComparison.OrdinalIgnoreCase)
                );
                if (commandLineParameter != null)
                {
                    string value = null;
                    if (commandLineParameter.HasValue)
                    {
                        // The next argument becomes the value even if it names another switch, so
                        // {cmd, dataDir, profiler} stores dataDir=profiler.
                        i++;
                        // A value switch that comes last has no value and is dropped.
                        if (args.Length > i)
                        {
                            value = args[i];
                        }
                    }
                    else
                    {
                        value = string.Empty;
                    }
                    // A repeated switch keeps its first value.
                    if (value != null && !dictionary.ContainsKey(commandLineParameter.Name))
                    {
                        dictionary.Add(commandLineParameter.Name, value);
                    }
                }
                i++;
            }
            return new CommandLineParserResult(command, dictionary);
        }
    }
}
