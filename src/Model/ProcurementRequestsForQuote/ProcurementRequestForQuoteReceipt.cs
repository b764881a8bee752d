/*
 * Models one receipt recorded against a procurement request for quote and converts it to and from
 * a string-keyed dictionary. Guids are stored as strings, and missing Guids and dates are read
 * back as Guid.Empty or default(DateTime).
 */
using B3.Data.Core.Dictionaries;
using B3.Data.Core.DapperContrib;
using System.ComponentModel.DataAnnotations;

namespace LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote
{
    /// <summary>
    /// A receipt event against a ProcurementRequestForQuote. A request may
    /// have multiple receipts.
    /// </summary>
    public sealed class ProcurementRequestForQuoteReceipt : B3.Data.Core.PersistableEntity
    {
        [ExplicitKey]
        [Required]
        public override Guid _id { get; set; }

        /// <summary>
        /// The friendly ID is the 32-digit hex form of _id with no hyphens and no prefix, so it is
        /// as unique as _id itself.
        /// </summary>
        protected override Func<string> FriendlyIDFunc => () => _id.ToString("N");

        public DateTime DateCreated { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// `_id` of the <see cref="ProcurementRequestForQuote"/> this receipt rolls up under.
        /// </summary>
        public Guid ProcurementRequestForQuoteID { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// DateReceived is required here, while the draft's is nullable; FromDictionary falls back
        /// to default(DateTime) when none is stored.
        /// </summary>
        public DateTime DateReceived { get; set; }

        /// <summary>
        /// Writes ProcurementRequestForQuoteID as a Guid string so it matches the form in which the
        /// parent request stores its own _id.
        /// </summary>
        public IDictionary<string, object?> ToDictionary()
            => new Dictionary<string, object?>
               {
                       [nameof(_id)] = _id.ToString(),
                       [nameof(FriendlyID)] = FriendlyID,
                       [nameof(DateCreated)] = DateCreated,
                       [nameof(CreatedBy)] = CreatedBy,
                       [nameof(DateUpdated)] = DateUpdated,
                       [nameof(ProcurementRequestForQuoteID)] = ProcurementRequestForQuoteID.ToString(),
                       [nameof(Quantity)] = Quantity,
                       [nameof(DateReceived)] = DateReceived
               };

        /// <summary>
        /// Reads the same keys that ToDictionary writes. An unparsable _id becomes Guid.Empty, and
        /// ProcurementRequestForQuoteID falls back to Guid.Empty when absent, leaving the receipt
        /// without a parent link.
        /// </summary>
        public static ProcurementRequestForQuoteReceipt FromDictionary(IDictionary<string, object?> dict)
            => new()
               {
                       _id = Guid.TryParse(dict.GetSafeStringValue(nameof(_id)), out var id) ? id : Guid.Empty,
                       DateCreated = dict.GetSafeDateTimeValue(nameof(DateCreated)) ?? default,
                       CreatedBy = dict.GetSafeStringValue(nameof(CreatedBy)),
                       DateUpdated = dict.GetSafeDateTimeValue(nameof(DateUpdated)) ?? default,
                       ProcurementRequestForQuoteID = dict.GetSafeGuidValue(nameof(ProcurementRequestForQuoteID)) ?? Guid.Empty,
                       Quantity = dict.GetSafeDecimalValue(nameof(Quantity)),
                       DateReceived = dict.GetSafeDateTimeValue(nameof(DateReceived)) ?? default
               };
    }
}
