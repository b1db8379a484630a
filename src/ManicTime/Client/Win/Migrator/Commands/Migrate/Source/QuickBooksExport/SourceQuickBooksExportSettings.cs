/*
 * Settable record of export settings. It holds validity and visibility flags, two int type codes,
 * item and tag names, and the selected employee, vendor, property, customer and accounting date.
 * Each property reads and writes its own backing field with no checks, so values stay false, 0 or
 * null until assigned.
 */
using System;

namespace ManicTime.Client.Win.Migrator.Commands.Migrate.Source.QuickBooksExport
{
    public class SourceQuickBooksExportSettings
    {
        /// <summary>
        /// Plain flag with no link to the other fields. Nothing here recomputes it when those
        /// fields change.
        /// </summary>
        private bool _isValid;
        /// <summary>
        /// Raw int code. No enum or range check is applied here, so any int is accepted.
        /// </summary>
        private int _timeType;
        private int _importType;
        private bool _isVisible;
        private string _itemRef;
        private string _itemName;
        private string _tagName;
        /// <summary>
        /// An int, unlike the other selected ids, which are strings. It is 0 when unset.
        /// </summary>
        private int _selectedDrId;
        private string _selectedEmployeeId;
        private string _selectedVendorId;
        private string _selectedPropertyId;
        /// <summary>
        /// Nullable, so an unset accounting date stays null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _selectedAccountingDate;
        private string _selectedCustomerName;
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }
        public int TimeType
        {
            get { return _timeType; }
            set { _timeType = value; }
        }
        public int ImportType
        {
            get { return _importType; }
            set { _importType = value; }
        }
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }
        public string ItemRef
        {
            get { return _itemRef; }
            set { _itemRef = value; }
        }
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }
        public int SelectedDrId
        {
            get { return _selectedDrId; }
            set { _selectedDrId = value; }
        }
        public string SelectedEmployeeId
        {
            get { return _selectedEmployeeId; }
            set { _selectedEmployeeId = value; }
        }
        public string SelectedVendorId
        {
            get { return _selectedVendorId; }
            set { _selectedVendorId = value; }
        }
        public string SelectedPropertyId
        {
            get { return _selectedPropertyId; }
            set { _selectedPropertyId = value; }
        }
        public DateTime? SelectedAccountingDate
        {
            get { return _selectedAccountingDate; }
            set { _selectedAccountingDate = value; }
        }
        public string SelectedCustomerName
        {
            get { return _selectedCustomerName; }
            set { _selectedCustomerName = value; }
        }
    }
}
