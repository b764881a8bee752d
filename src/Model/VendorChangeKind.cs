namespace LANBEREX.VendorContext.Core.Model
{
    /// <summary>
    /// A normalized vendor lifecycle transition emitted to notification consumers.
    /// </summary>
    public enum VendorChangeKind
    {
        /// <summary>
        /// Explicit values, so reordering the members does not change their numbers.
        /// </summary>
        Created = 0,
        Updated = 1,
        Archived = 2,
        Unarchived = 3
    }
}
