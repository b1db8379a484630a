/*
 * Copies the QuickBooks export settings read from the source database into a new
 * QuickBooksSettings object, one field at a time. A null result from the reader means there is
 * nothing to migrate and is passed on as null. No value is converted or checked on the way.
 */
using System.Threading;
using ManicTime.Client.Win.Migrator.Commands.Migrate.Source;
using Shared.Storage.QuickBooksSettings;

internal class QuickBooksSettingsMigration
{
    public static QuickBooksSettings MigrateQuickBooksSettings(SourceDatabaseReader reader, CancellationToken cancellationToken)
    {
        var sourceSettings = reader.GetQuickBooksExportSettings(cancellationToken);

        // Callers get null rather than an empty settings object when the source has no QuickBooks
        // settings.
        if (sourceSettings == null)
            return null;

        // Only the fields listed below are carried over, so a field added to either type has to be
        // copied here as well.
        var settings = new QuickBooksSettings();

        settings.IsValid = sourceSettings.IsValid;
        settings.TimeType = sourceSettings.TimeType;
        settings.ImportType = sourceSettings.ImportType;
        settings.IsVisible = sourceSettings.IsVisible;
        settings.ItemRef = sourceSettings.ItemRef;
        settings.ItemName = sourceSettings.ItemName;
        settings.TagName = sourceSettings.TagName;
        settings.SelectedDrId = sourceSettings.SelectedDrId;
        settings.SelectedEmployeeId = sourceSettings.SelectedEmployeeId;
        settings.SelectedVendorId = sourceSettings.SelectedVendorId;
        settings.SelectedPropertyId = sourceSettings.SelectedPropertyId;
        settings.SelectedAccountingDate = sourceSettings.SelectedAccountingDate;
        settings.SelectedCustomerName = sourceSettings.SelectedCustomerName;

        return settings;
    }
}
