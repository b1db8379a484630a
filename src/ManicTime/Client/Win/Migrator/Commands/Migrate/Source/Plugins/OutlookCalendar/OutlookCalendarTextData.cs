/*
 * JSON shape for an Outlook calendar entry's subject and location. Deserialize creates it from a
 * JSON string through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.OutlookCalendar
{
    public class OutlookCalendarTextData
    {
        public string Subject { get; set; }

        public string Location { get; set; }

        public static OutlookCalendarTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<OutlookCalendarTextData>(textData);
        }
    }
}
