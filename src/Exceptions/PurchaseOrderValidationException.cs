namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any purchase order / line / receipt flow that processes DataAnnotations against
    /// one or more of this library's entities and determines validation to have failed.
    /// </summary>
    public sealed class PurchaseOrderValidationException : Exception
    {
        /// <summary>
        /// Carries a message only, with no ValidationResult list attached.
        /// </summary>
        public PurchaseOrderValidationException(string message) : base(message)
        {
        }
    }
}
