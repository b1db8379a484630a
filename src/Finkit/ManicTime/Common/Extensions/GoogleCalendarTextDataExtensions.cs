/*
 * Extension accessors that return a deserialized GoogleCalendarTextData's CalendarId as the client
 * calendar info id and its Summary as the title.
 */
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source.Plugins.GoogleCalendar;

namespace Finkit.ManicTime.Common.Extensions
{
    public static class GoogleCalendarTextDataExtensions
    {
        public static string GetClientCalendarInfoId(this GoogleCalendarTextData textData)
        {
            return textData.CalendarId;
        }

        public static string GetTitle(this GoogleCalendarTextData textData)
        {
            return textData.Summary;
        }
    }
}
