namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// The caller is not authorized for the requested vendor operation.
    /// </summary>
    public sealed class VendorAuthorizationException : Exception
    {
        /// <summary>
        /// Carries a message only; no role or user is stored on it.
        /// </summary>
        public VendorAuthorizationException(string message) : base(message)
        {
        }
    }
}
