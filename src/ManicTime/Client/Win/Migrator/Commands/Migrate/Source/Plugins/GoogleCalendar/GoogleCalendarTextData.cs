/*
 * JSON shape for a Google Calendar entry: calendar id, summary and location. Deserialize builds it
 * from a JSON string, and absent properties stay null.
 */
using Newtonsoft.Json;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.GoogleCalendar
{
    public class GoogleCalendarTextData
    {
        public string CalendarId { get; set; }

        public string Summary { get; set; }

        public string Location { get; set; }

        public static GoogleCalendarTextData Deserialize(string textData)
        {
            return JsonConvert.DeserializeObject<GoogleCalendarTextData>(textData);
        }
    }
}
