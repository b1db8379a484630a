/*
 * Wraps one nested ClientData object. Deserialize parses JSON into it and leaves ClientData null
 * when the JSON has no such property.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ExchangeCalendar.Dto
{
    public class ExchangeCalendarTextData
    {
        public ExchangeCalendarClientData ClientData { get; set; }

        public static ExchangeCalendarTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<ExchangeCalendarTextData>(textData);
        }
    }
}
