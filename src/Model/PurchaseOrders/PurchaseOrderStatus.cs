namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders
{
    /// <summary>
    /// Computed purchase-order status string. Central constants so the status
    /// strings are defined in one place.
    /// </summary>
    public static class PurchaseOrderStatus
    {
        /// <summary>
        /// IsOpen compares these strings exactly and case-sensitively, so changing a value changes
        /// which stored statuses count as open.
        /// </summary>
        public const string Draft = "Draft";
        public const string Ordered = "Ordered";
        public const string PartiallyReceived = "PartiallyReceived";
        public const string Received = "Received";
        /// <summary>
        /// IsOpen returns false for Received and Cancelled, and also for null or any unknown
        /// string.
        /// </summary>
        public const string Cancelled = "Cancelled";

        /// <summary>
        /// The statuses considered "open" — the PO still has unfulfilled work
        /// (Draft, Ordered, PartiallyReceived).
        /// </summary>
        public static bool IsOpen(string? status)
            => status is Draft or Ordered or PartiallyReceived;
    }
}
