namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any procurement request for quote flow that processes DataAnnotations against one or
    /// more of this library's entities and determines validation to have failed.
    /// </summary>
    public sealed class ProcurementRequestForQuoteValidationException : Exception
    {
        /// <summary>
        /// Carries a message only, with no ValidationResult list attached.
        /// </summary>
        public ProcurementRequestForQuoteValidationException(string message) : base(message)
        {
        }
    }
}
