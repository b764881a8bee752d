namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any procurement request for quote flow or service operation that is given a _id that should already exist in Data-Core,
    /// but does not.
    /// </summary>
    public sealed class ProcurementRequestForQuoteNotFoundException : Exception
    {
        public Guid ID { get; }

        /// <summary>
        /// The id is kept on ID as well as in the message, so handlers do not need to parse text.
        /// </summary>
        public ProcurementRequestForQuoteNotFoundException(Guid id) : base($"No procurement request for quote resolves to id '{id}'.")
        {
            ID = id;
        }
    }
}
