// Stand-in for the B3.Data.Core data library, which no registry serves: only the members that src/ calls.
namespace B3.Data.Core
{
    /// <summary>
    /// Base of every persisted entity: a Guid key and a FriendlyID that the entity computes.
    /// </summary>
    public abstract class PersistableEntity
    {
        public abstract Guid _id { get; set; }

        /// <summary>
        /// Computes the entity's human-readable key.
        /// </summary>
        protected abstract Func<string> FriendlyIDFunc { get; }

        public string FriendlyID => FriendlyIDFunc();
    }
}
