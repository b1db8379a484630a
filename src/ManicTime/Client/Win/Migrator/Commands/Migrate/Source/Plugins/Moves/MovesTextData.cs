/*
 * JSON shape with activity and place strings, built from a JSON string by Deserialize. Missing
 * properties stay null.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.Moves
{
    public class MovesTextData
    {
        public string Activity { get; set; }

        public string Place { get; set; }

        public static MovesTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<MovesTextData>(textData);
        }
    }
}
