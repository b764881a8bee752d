namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders
{
    /// <summary>
    /// The caller-supplied shape for recording a receipt against a PurchaseOrderLine.
    /// PurchaseOrderID is optional — when omitted, the receipt is recorded against its
    /// PurchaseOrderLine with PurchaseOrderID = Guid.Empty.
    /// </summary>
    public sealed class PurchaseOrderReceiptDraft
    {
        /// <summary>
        /// `required` only forces the caller to assign a value, so Guid.Empty still satisfies it.
        /// </summary>
        public required Guid CorrelationID { get; set; }

        /// <summary>
        /// `_id` of the PurchaseOrder this receipt rolls up under.
        /// May be left as <c>Guid.Empty</c>. PurchaseOrderLineID is still required.
        /// </summary>
        public Guid PurchaseOrderID { get; set; }

        /// <summary>
        /// `_id` of the PurchaseOrderLine this receipt rolls up under.
        /// </summary>
        public required Guid PurchaseOrderLineID { get; set; }

        /// <summary>
        /// Leaving this as Guid.Empty means no bin, as on the receipt.
        /// </summary>
        public Guid PositionID { get; set; }

        /// <summary>
        /// Optional display echo of the line's StockReferenceID.
        /// </summary>
        public string? StockReferenceID { get; set; }

        public required decimal Quantity { get; set; }

        public required string Unit { get; set; }

        public string Bin { get; set; } = string.Empty;

        public string Lot { get; set; } = string.Empty;

        /// <summary>
        /// Null when the caller gives no date. The receipt's DateReceived cannot be null, so a date
        /// still has to be chosen when the receipt is recorded.
        /// </summary>
        public DateTime? DateReceived { get; set; }

        /// <summary>
        /// Who recorded the receipt.
        /// </summary>
        public required string ReceivedBy { get; set; }

        /// <summary>
        /// What each item actually cost on this invoice. Optional.
        /// </summary>
        public decimal? FinalUnitPrice { get; set; }

        /// <summary>
        /// Reference to the uploaded receipt invoice. Optional.
        /// </summary>
        public string? InvoiceAttachmentBlobRef { get; set; }
    }
}
