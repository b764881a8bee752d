namespace LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote
{
    /// <summary>
    /// Vendor selection data for a request that is assigned to a specific vendor.
    /// </summary>
    public sealed class VendorAssignment
    {
        /// <summary>
        /// Not nullable here, unlike the request's VendorID, where null means no vendor is pinned.
        /// </summary>
        public Guid VendorID { get; set; }
        public string VendorFriendlyID { get; set; } = string.Empty;

        /// <summary>
        /// Vendor email address(es).
        /// </summary>
        public string? VendorEmail { get; set; }
    }
}
