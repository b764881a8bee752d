namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any vendor flow operation that should create
    /// or insert a new FriendlyID that already exists.
    /// </summary>
    public sealed class VendorFriendlyIDAlreadyExistsException : Exception
    {
        /// <summary>
        /// Kept exactly as passed, with no trimming.
        /// </summary>
        public string FriendlyID { get; }

        public VendorFriendlyIDAlreadyExistsException(string friendlyID) : base(MessageFor(friendlyID))
        {
            FriendlyID = friendlyID;
        }

        public VendorFriendlyIDAlreadyExistsException(string friendlyID, Exception innerException)
            : base(MessageFor(friendlyID), innerException)
        {
            FriendlyID = friendlyID;
        }

        /// <summary>
        /// Both constructors use this, so the message is the same with or without an inner
        /// exception. For example: A vendor already exists with FriendlyID 'V-100'.
        /// </summary>
        private static string MessageFor(string friendlyID)
            => "A vendor already exists with FriendlyID '" + friendlyID + "'.";
    }
}
