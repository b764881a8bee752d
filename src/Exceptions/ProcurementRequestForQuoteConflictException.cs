namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any procurement request for quote flow operation that conflicts with existing state, such as a
    /// duplicate or an illegal lifecycle transition.
    /// </summary>
    public sealed class ProcurementRequestForQuoteConflictException : Exception
    {
        /// <summary>
        /// Carries a message only. There is no overload that takes an inner exception.
        /// </summary>
        public ProcurementRequestForQuoteConflictException(string message) : base(message)
        {
        }
    }
}
