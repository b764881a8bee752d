namespace LANBEREX.VendorContext.Core.Authorization
{
    /// <summary>
    /// Shared guard for the required-actor check: when the acting user cannot be
    /// resolved, the save is refused with a generic user-actionable message.
    /// </summary>
    public static class ActorResolution
    {
        /// <summary>
        /// Sentinel actor name that counts as unresolved.
        /// </summary>
        public const string Unresolved = "unknown-user";

        /// <summary>
        /// The generic, user-actionable reason returned when a save is refused because the
        /// acting user could not be resolved. Deliberately non-leaky.
        /// </summary>
        public const string SaveRefusedMessage =
            "We couldn't verify who you're signed in as, so this change was not saved. " +
            "Please sign in again; if the problem continues, contact support.";

        /// <summary>
        /// <see langword="true"/> when <paramref name="actorName"/> is empty/whitespace or
        /// equals <see cref="Unresolved"/>.
        /// </summary>
        public static bool IsUnresolved(string? actorName)
            => string.IsNullOrWhiteSpace(actorName) || actorName == Unresolved;
    }
}
