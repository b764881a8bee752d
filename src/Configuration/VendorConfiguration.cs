namespace LANBEREX.VendorContext.Core.Configuration
{
    /// <summary>
    /// Options-pattern configuration for the Vendor library: the role names
    /// required to view and edit each area.
    /// </summary>
    public sealed class VendorConfiguration
    {
        /// <summary>
        /// Every role defaults to empty. The code that reads these settings decides what an empty
        /// role name allows.
        /// </summary>
        public string ViewRole { get; set; } = string.Empty;
        public string EditRole { get; set; } = string.Empty;

        /// <summary>
        /// The vendor directory has a view role only. Purchase orders and requests each have a view
        /// role and an edit role.
        /// </summary>
        public string VendorDirectoryViewRole { get; set; } = string.Empty;
        public string PurchaseOrderViewRole { get; set; } = string.Empty;
        public string PurchaseOrderEditRole { get; set; } = string.Empty;
        public string ProcurementRequestForQuoteViewRole { get; set; } = string.Empty;
        public string ProcurementRequestForQuoteEditRole { get; set; } = string.Empty;
    }
}
