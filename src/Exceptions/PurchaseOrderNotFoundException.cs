namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any purchase order / line / receipt flow operation that is given an id
    /// that should already exist in Data-Core, but does not.
    /// </summary>
    public sealed class PurchaseOrderNotFoundException : Exception
    {
        /// <summary>
        /// Holds the id of whichever entity `what` named. For example, with what = "line" it is the
        /// missing line's id, not a purchase order's id.
        /// </summary>
        public Guid ID { get; }

        // `what` labels which entity was missing, so the message names the right
        // thing (a line vs. a PO vs. a receipt) — defaults to "purchase order".
        public PurchaseOrderNotFoundException(Guid id, string what = "purchase order")
            : base($"No {what} resolves to id '{id}'.")
        {
            ID = id;
        }
    }
}
