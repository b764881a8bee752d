namespace LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote
{
    /// <summary>
    /// The caller-supplied shape for recording a receipt against a
    /// ProcurementRequestForQuote.
    /// </summary>
    public sealed class ProcurementRequestForQuoteReceiptDraft
    {
        /// <summary>
        /// ProcurementRequestForQuoteID below is not required and defaults to Guid.Empty. This
        /// differs from the line id on the purchase-order draft, which is required.
        /// </summary>
        public required Guid CorrelationID { get; set; }

        /// <summary>
        /// `_id` of the <see cref="ProcurementRequestForQuote"/> this receipt rolls up under.
        /// </summary>
        public Guid ProcurementRequestForQuoteID { get; set; }

        public required decimal Quantity { get; set; }

        public DateTime? DateReceived { get; set; }
    }
}
