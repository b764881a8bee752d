namespace LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote
{
    /// <summary>
    /// A vendor-supplied quote: unit price and lead time, grouped into a single value.
    /// </summary>
    public sealed class VendorQuote
    {
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// Stored as whole days, matching the int QuotedLeadTimeDays on the request.
        /// </summary>
        public int LeadTimeDays { get; set; }
    }
}
