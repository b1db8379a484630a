/*
 * Plain settable strings for a calendar item's subject, organizer and attendee lists, filled in
 * when the parent ExchangeCalendarTextData is deserialized.
 */
namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.ExchangeCalendar.Dto
{
    public class ExchangeCalendarClientData
    {
        public string Subject { get; set; }

        public string Organizer { get; set; }

        public string RequiredAttendees { get; set; }

        public string OptionalAttendees { get; set; }
    }
}
