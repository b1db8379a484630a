/*
 * Unit tests pin the behaviour of the migrator helpers: folder key hashing, the settings source,
 * date rules, file copying with progress and mapping of XML text data. Each test builds its own
 * inputs, so the tests share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyveTor.Client.Win.Migrator.Infrastructure;
using ManicTime.Client.Win.Migrator;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using Microsoft.Data.Sqlite;
using Oblatix.ManicTime.Shared.AppSettings;
using Xunit;

namespace Migrator.Tests
{
    public class HelperTests
    {
        [Fact]
        public void DocumentFolderKeyHashesGiveTheirDocumentTypesAndDisplayNames()
        {
            var webSites = DocumentFolderKeys.GetKeyHashFromKey(DocumentFolderKeys.WebSites);
            var files = DocumentFolderKeys.GetKeyHashFromKey(DocumentFolderKeys.Files);

            // Hashing is deterministic: the same key must give the same hash on every call.
            Assert.Equal(webSites, DocumentFolderKeys.GetKeyHashFromKey(DocumentFolderKeys.WebSites));
            Assert.Equal(("WebSite", "Web sites"), (DocumentFolderKeys.GetDisplayKeyFromKeyHash(webSites), DocumentFolderKeys.GetDisplayNameFromKeyHash(webSites)));
            Assert.Equal(("File", "Files"), (DocumentFolderKeys.GetDisplayKeyFromKeyHash(files), DocumentFolderKeys.GetDisplayNameFromKeyHash(files)));
            // A key that is neither folder key has no display name.
            Assert.Null(DocumentFolderKeys.GetDisplayNameFromKeyHash(DocumentFolderKeys.GetKeyHashFromKey("other")));
        }

        [Fact]
        public async Task SettingsSourceTakesTheUpdatedSettings()
        {
            var source = new MigratorSettingsSourceSource(new DynamicSettings());
            var updated = new DynamicSettings();

            await source.UpdateAsync(updated, CancellationToken.None);

            // Same, not Equal: the source keeps the passed instance, not a copy.
            Assert.Same(updated, source.SettingsObject);
        }

        [Fact]
        public void DateTimeHelperRules()
        {
            var wednesday = new DateTime(2024, 5, 15, 13, 0, 0);
            // The week starts at midnight on the latest given weekday on or before the date:
            // Monday is two days back, Thursday six, and Wednesday zero.
            Assert.Equal(new DateTime(2024, 5, 13), wednesday.GetWeekFirstDate(DayOfWeek.Monday));
            Assert.Equal(new DateTime(2024, 5, 9), wednesday.GetWeekFirstDate(DayOfWeek.Thursday));
            Assert.Equal(new DateTime(2024, 5, 15), wednesday.GetWeekFirstDate(DayOfWeek.Wednesday));

            // Only the part of the span inside the receiver's day counts: 13:00 to 02:00 the next
            // day is cut at midnight to 11 hours, and 20:00 the day before to 02:00 keeps 2 hours.
            Assert.Equal(TimeSpan.FromHours(11), wednesday.GetDateDuration(new DateTime(2024, 5, 15, 13, 0, 0), new DateTime(2024, 5, 16, 2, 0, 0)));
            Assert.Equal(TimeSpan.FromHours(2), wednesday.GetDateDuration(new DateTime(2024, 5, 14, 20, 0, 0), new DateTime(2024, 5, 15, 2, 0, 0)));

            // Both ends are included, so Wednesday through Saturday gives four dates; a weekday
            // filter keeps only matching days, at midnight.
            Assert.Equal(4, DateTimeHelper.GetDatesBetween(wednesday, wednesday.AddDays(3), null).Count());
            Assert.Equal(new[] { new DateTime(2024, 5, 18) },
                DateTimeHelper.GetDatesBetween(wednesday, wednesday.AddDays(3), new[] { DayOfWeek.Saturday }));

            // Text with an offset is converted to UTC, so 13:00 at +02:00 becomes 11:00, whether
            // it is in ISO form or day-month-year form.
            Assert.Equal(new DateTime(2024, 5, 15, 11, 0, 0, DateTimeKind.Utc), "2024-05-15T13:00:00+02:00".ParseJsonDateTime());
            Assert.Equal(new DateTime(2024, 5, 15, 11, 0, 0, DateTimeKind.Utc), "15 May 2024 13:00 +02:00".ParseJsonDateTime());
            Assert.Equal(TimeSpan.Zero, "2024-05-15T13:00:00+02:00".ParseJsonDateTimeOffset().Offset);

            using (var connection = new SqliteConnection("Data Source=:memory:"))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // Registers an identity SQL function named datetimeoffset for the query, whose
                // second column must parse back to the original value.
                connection.CreateFunction("datetimeoffset", (string value) => value);
                command.CommandText = $"SELECT {wednesday.ToSqlString()}, {new DateTimeOffset(wednesday, TimeSpan.FromHours(2)).ToSqlString()}";
                using (var reader = command.ExecuteReader())
                {
                    reader.Read();
                    // A DateTime becomes a text literal in year-month-day hour:minute:second form.
                    Assert.Equal("2024-05-15 13:00:00", reader.GetString(0));
                    Assert.Equal(new DateTimeOffset(wednesday, TimeSpan.FromHours(2)), reader.GetString(1).ParseJsonDateTimeOffset());
                }
            }
            // A null nullable DateTime throws ArgumentNullException instead of becoming SQL NULL.
            Assert.Throws<ArgumentNullException>(() => ((DateTime?)null).ToSqlString());
        }

        [Fact]
        public async Task FileHelperCopiesWithProgressAndKeepsAnExistingFileWhenNotOverwriting()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var source = Path.Combine(folder, "source");
            var destination = Path.Combine(folder, "destination");
            File.WriteAllBytes(source, new byte[100000]);
            var progress = new List<long>();

            await FileHelper.CopyAsync(source, destination, false, progress.Add, CancellationToken.None);

            Assert.Equal(100000, new FileInfo(destination).Length);
            // Progress reports running totals, 81920 bytes after the first buffer and then 100000,
            // so 100000 bytes take two steps.
            Assert.Equal(new long[] { 81920, 100000 }, progress);
            // Without overwrite, an existing destination makes the copy throw IOException.
            await Assert.ThrowsAsync<IOException>(() => FileHelper.CopyAsync(source, destination, false, null, CancellationToken.None));
            // With overwrite, the copy must succeed while another handle holds the source open
            // with read-write sharing.
            using (File.Open(source, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                await FileHelper.CopyAsync(source, destination, true, null, CancellationToken.None);
        }

        [Fact]
        public void TextDataValuesAreMapped()
        {
            var textData = Environment.NewLine + "<data><title>Report</title><empty/><eimages>x</eimages><ACTIVITY_ID>5</ACTIVITY_ID><ACTIVITY_ID>6</ACTIVITY_ID></data>";

            // Leading whitespace is accepted, pairs keep document order, and empty and eimages
            // elements are left out; ACTIVITY_ID 5 maps to 50, while 6 is absent from the map and
            // is dropped.
            var values = SourceEntityTextDataHelper.GetMappedValuesFromTextData(textData, new Dictionary<int, int> { { 5, 50 } });

            Assert.Equal(new[] { new KeyValuePair<string, object>("title", "Report"), new KeyValuePair<string, object>("ACTIVITY_ID", 50) }, values);
            Assert.Empty(SourceEntityTextDataHelper.GetMappedValuesFromTextData("", null));
        }
    }
}
