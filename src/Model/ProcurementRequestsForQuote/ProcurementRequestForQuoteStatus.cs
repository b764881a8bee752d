namespace LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote
{
    /// <summary>
    /// Procurement request for quote status string. Central constants so the status
    /// strings are defined in one place.
    /// </summary>
    public static class ProcurementRequestForQuoteStatus
    {
        /// <summary>
        /// Shares its strings with PurchaseOrderStatus, but adds Submitted, which purchase orders
        /// do not have.
        /// </summary>
        public const string Draft = "Draft";
        public const string Submitted = "Submitted";
        public const string Ordered = "Ordered";
        public const string PartiallyReceived = "PartiallyReceived";
        public const string Received = "Received";
        public const string Cancelled = "Cancelled";
    }
}
