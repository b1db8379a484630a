/*
 * JSON shape with worker key, issue key and comment strings. Deserialize reads it from a JSON
 * string using Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.Tempo
{
    public class TempoTextData
    {
        public string WorkerKey { get; set; }

        public string IssueKey { get; set; }

        public string Comment { get; set; }

        public static TempoTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<TempoTextData>(textData);
        }
    }
}
