// Stand-in for the B3.Data.Core data library, which no registry serves: only the members that src/ calls.
namespace B3.Data.Core.DapperContrib
{
    /// <summary>
    /// Marks a key that the caller assigns, rather than one the database generates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ExplicitKeyAttribute : Attribute
    {
    }
}
