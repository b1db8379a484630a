/*
 * Holds QuickBooks-related settings as plain get/set properties, with no validation or behaviour.
 * IsValid is a stored flag and is not computed from the other values.
 */
using System;

namespace Shared.Storage.QuickBooksSettings
{
    public class QuickBooksSettings
    {
        public bool IsValid { get; set; }
        public int TimeType { get; set; }
        public int ImportType { get; set; }
        public bool IsVisible { get; set; }
        public string ItemRef { get; set; }
        public string ItemName { get; set; }
        public string TagName { get; set; }
        public int SelectedDrId { get; set; }
        public string SelectedEmployeeId { get; set; }
        public string SelectedVendorId { get; set; }
        public string SelectedPropertyId { get; set; }
        /// <summary>
        /// Nullable, so the date can stay unset, unlike the numeric fields, which default to zero.
        /// </summary>
        public DateTime? SelectedAccountingDate { get; set; }
        public string SelectedCustomerName { get; set; }
    }
}
