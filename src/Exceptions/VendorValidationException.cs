using System.ComponentModel.DataAnnotations;

namespace LANBEREX.VendorContext.Core.Exceptions
{
    /// <summary>
    /// Returned by any vendor flow operation that processes DataAnnotations against this library's
    /// entity and determines validation to have failed.
    /// </summary>
    public sealed class VendorValidationException : Exception
    {
        public IReadOnlyList<ValidationResult> Results { get; }

        /// <summary>
        /// Joins every ErrorMessage with "; "; two results give "Vendor validation failed: A; B". A
        /// null ErrorMessage joins as an empty piece. A null list throws inside Select.
        /// </summary>
        public VendorValidationException(IReadOnlyList<ValidationResult> results)
            : base("Vendor validation failed: " +
                   string.Join("; ", results.Select(result => result.ErrorMessage)))
        {
            Results = results;
        }
    }
}
