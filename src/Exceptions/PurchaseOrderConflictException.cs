namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any purchase order / line / receipt flow operation that conflicts with
    /// existing state, such as a duplicate or an illegal lifecycle transition.
    /// </summary>
    public sealed class PurchaseOrderConflictException : Exception
    {
        public PurchaseOrderConflictException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the lower-level failure as InnerException when a conflict is detected from another
        /// error.
        /// </summary>
        public PurchaseOrderConflictException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
