namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any vendor flow operation that is given a _id that should already exist in Data-Core,
    /// but does not.
    /// </summary>
    public sealed class VendorNotFoundException : Exception
    {
        public Guid ID { get; }
        /// <summary>
        /// The missing id is kept on ID as well as shown in the message.
        /// </summary>
        public VendorNotFoundException(Guid id) : base($"No vendor resolves to id '{id}'.")
        {
            ID = id;
        }
    }
}
