/*
 * JSON shape of an auto-tag timeline's text data. Deserialize turns a JSON string into it using
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.AutoTagTimeline.Dto
{
    public class AutoTagTimelineTextData
    {
        public string CachedResult { get; set; }

        public string Activity { get; set; }

        public string ActualLocation { get; set; }

        /// <summary>
        /// Nullable, so a value missing from the JSON stays null rather than becoming 0.
        /// </summary>
        public int? LocationRadius { get; set; }

        public double? EstimatedLocationCenterLatitude { get; set; }

        public double? EstimatedLocationCenterLongitude { get; set; }

        public string EstimatedLocation { get; set; }

        public double? EstimatedLocationAccuracy { get; set; }

        /// <summary>
        /// Any property absent from the JSON text keeps its default, which is null for every
        /// property here.
        /// </summary>
        public static AutoTagTimelineTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<AutoTagTimelineTextData>(textData);
        }
    }
}
