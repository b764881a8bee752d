namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any vendor flow operation that should create
    /// or insert _id that already exists in Data-Core.
    /// </summary>
    public sealed class VendorIDAlreadyExistsException : Exception
    {
        public Guid ID { get; }
        /// <summary>
        /// The message shows the id in hyphenated form, and ID keeps the Guid itself.
        /// </summary>
        public VendorIDAlreadyExistsException(Guid id) : base($"A vendor already exists with id '{id}'.")
        {
            ID = id;
        }
    }
}
