namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders
{
    /// <summary>
    /// Signaling event raised whenever a <c>PurchaseOrder</c>'s computed status
    /// changes. The serialization contract and stable channel name are fixed
    /// here; the host wires the actual publish/subscribe.
    /// </summary>
    public sealed class PurchaseOrderStatusChanged
    {
        /// <summary>
        /// Stable event-channel identifier for purchase-order status signaling.
        /// </summary>
        public const string ChannelName = "bd-vendor-purchase-order-status-changed";

        /// <summary>
        /// <c>_id</c> of the PurchaseOrder whose status changed.
        /// </summary>
        public Guid PurchaseOrderID { get; set; }

        /// <summary>
        /// The new computed status value.
        /// </summary>
        public string Status { get; set; } = string.Empty;

        /// <summary>
        /// Timestamp of the change.
        /// </summary>
        public DateTimeOffset ChangedAt { get; set; }

        /// <summary>
        /// Tenant code.
        /// </summary>
        public string TenantCode { get; set; } = string.Empty;
    }
}
