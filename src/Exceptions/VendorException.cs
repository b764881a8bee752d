namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// A catchall exception for this vendor library.
    /// Use this class to throw an exception when no other exception in the namespace is suitable.
    /// </summary>
    public sealed class VendorException : Exception
    {
        public VendorException(string message) : base(message)
        {
        }

        /// <summary>
        /// Use this overload to keep the original failure as InnerException.
        /// </summary>
        public VendorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
