/*
 * Models one procurement request for quote as a persistable record and converts it to and from a
 * string-keyed dictionary. ToDictionary writes every field under its property name, turning Guids
 * into strings and unset nullable values into null entries. FromDictionary reads the same keys
 * back through the GetSafe helpers, falling back to Guid.Empty or default(DateTime) where a
 * non-nullable field gets nothing usable. The friendly ID is never read back but recomputed from
 * _id, so _id must be set before FriendlyID is used or written. Fields are grouped by the
 * lifecycle stage that fills them.
 */
using B3.Data.Core.Dictionaries;
using B3.Data.Core.DapperContrib;
using System.ComponentModel.DataAnnotations;

namespace LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote
{
    /// <summary>
    /// A single procurement request for quote.
    /// Lifecycle:
    /// <c>Draft → Submitted → Ordered | Cancelled → PartiallyReceived → Received</c>.
    /// </summary>
    public sealed class ProcurementRequestForQuote : B3.Data.Core.PersistableEntity
    {
        /// <summary>
        /// The key is supplied by the caller; FromDictionary sets it to Guid.Empty when the stored
        /// value is not a parsable Guid.
        /// </summary>
        [ExplicitKey]
        [Required]
        public override Guid _id { get; set; }

        /// <summary>
        /// Prefixes the 32-digit hex form of _id with PRFQ- and keeps the first 13 characters,
        /// which are the prefix plus the first eight hex digits; for example, an _id starting
        /// 1a2b3c4d gives PRFQ-1a2b3c4d.
        /// </summary>
        protected override Func<string> FriendlyIDFunc => () => $"PRFQ-{_id:N}"[..13];

        // ── Common fields ────────────────────────────────────────────────────
        public DateTime DateCreated { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Last change representative. Not trusted for auth.
        /// </summary>
        public string? UpdatedBy { get; set; }

        /// <summary>
        /// Optional attestation of who was acting when this request was initiated.
        /// Not trusted for authorization. Blank values are read back as null.
        /// </summary>
        public string? AttestedActingUser { get; set; }

        // ── Procurement Request For Quote-specific ─────────────────────────────────────────────────
        public Guid MaterialID { get; set; }
        public string MaterialFriendlyID { get; set; } = string.Empty;
        /// <summary>
        /// DateInitiated is kept apart from DateCreated, and both round-trip through the
        /// dictionary; a missing value reads back as default(DateTime).
        /// </summary>
        public DateTime DateInitiated { get; set; }
        /// <summary>
        /// StockAtCreation and QuantityRequested are non-nullable and read back through
        /// GetSafeDecimalValue, unlike the nullable price and quantity fields further down, which
        /// use the Nullable helper variant.
        /// </summary>
        public decimal StockAtCreation { get; set; }
        public decimal QuantityRequested { get; set; }
        /// <summary>
        /// Target unit price, when present. Null means no price was supplied.
        /// </summary>
        public decimal? TargetUnitPrice { get; set; }
        /// <summary>
        /// Starts at Draft for a new instance; FromDictionary replaces it with the stored string
        /// without checking it against the ProcurementRequestForQuoteStatus constants.
        /// </summary>
        public string Status { get; set; } = ProcurementRequestForQuoteStatus.Draft;

        // ── Vendor selection fields ─────────────────────
        /// <summary>
        /// The specific vendor selected for this request, when known.
        /// Null means no vendor record is pinned.
        /// </summary>
        public Guid? VendorID { get; set; }

        /// <summary>
        /// The natural human key of the vendor for this request.
        /// </summary>
        public string? VendorFriendlyID { get; set; }

        /// <summary>
        /// Email address(es) of the selected vendor; <c>null</c> when none is known.
        /// </summary>
        public string? VendorEmail { get; set; }

        /// <summary>
        /// Internal handling/planning notes.
        /// </summary>
        public string? InternalNotes { get; set; }

        /// <summary>
        /// Vendor-facing notes.
        /// </summary>
        public string? ExternalNotes { get; set; }

        // ── Vendor response lifecycle fields ──────────────────────────────────
        public decimal? FinalUnitPrice { get; set; }
        /// <summary>
        /// Whole days, read back with the nullable int helper to match the nullable property.
        /// </summary>
        public int? QuotedLeadTimeDays { get; set; }

        // ── Ordering lifecycle fields ─────────────────────────────────────────
        /// <summary>
        /// Total all-in cost of this order. Optional.
        /// </summary>
        public decimal? TotalOrderCost { get; set; }

        /// <summary>
        /// OrderPlacedDate, ExpectedDelivery and CancellationReason are optional and are written as
        /// null entries until set.
        /// </summary>
        public DateTime? OrderPlacedDate { get; set; }
        public DateTime? ExpectedDelivery { get; set; }
        public string? CancellationReason { get; set; }

        // ── Receiving lifecycle fields ────────────────────────────────────────
        public decimal? QuantityReceived { get; set; }
        /// <summary>
        /// Nullable here, unlike the receipt entity's DateReceived; FromDictionary reads it without
        /// the ?? default fallback used for DateCreated, so a null result stays null.
        /// </summary>
        public DateTime? DateReceived { get; set; }

        /// <summary>
        /// Builds a fresh dictionary on each call with one entry per property plus the computed
        /// FriendlyID, so consumers see every key even when its value is null.
        /// </summary>
        public IDictionary<string, object?> ToDictionary()
        {
            var dictionary = new Dictionary<string, object?>
            {
                [nameof(_id)] = _id.ToString(),
                [nameof(FriendlyID)] = FriendlyID,
                [nameof(DateCreated)] = DateCreated,
                [nameof(CreatedBy)] = CreatedBy,
                [nameof(DateUpdated)] = DateUpdated,
                [nameof(MaterialID)] = MaterialID.ToString(),
                [nameof(MaterialFriendlyID)] = MaterialFriendlyID,
                [nameof(DateInitiated)] = DateInitiated,
                [nameof(StockAtCreation)] = StockAtCreation,
                [nameof(QuantityRequested)] = QuantityRequested,
                [nameof(Status)] = Status
            };
            // Each nullable value is stored as its value or as null, so an unset price appears as
            // a key with a null value instead of a missing key.
            dictionary[nameof(TargetUnitPrice)] = TargetUnitPrice.HasValue ? TargetUnitPrice.Value : null;

            dictionary[nameof(UpdatedBy)] = UpdatedBy;
            dictionary[nameof(AttestedActingUser)] = AttestedActingUser;
            // VendorID is written as a Guid string in the same form as _id and MaterialID, or as
            // null when no vendor is pinned.
            dictionary[nameof(VendorID)] = VendorID == null ? null : VendorID.Value.ToString();
            dictionary[nameof(VendorFriendlyID)] = VendorFriendlyID;
            dictionary[nameof(VendorEmail)] = VendorEmail;
            dictionary[nameof(InternalNotes)] = InternalNotes;
            dictionary[nameof(ExternalNotes)] = ExternalNotes;
            dictionary[nameof(FinalUnitPrice)] = FinalUnitPrice.HasValue ? FinalUnitPrice.Value : null;
            dictionary[nameof(QuotedLeadTimeDays)] = QuotedLeadTimeDays.HasValue ? QuotedLeadTimeDays.Value : null;
            dictionary[nameof(TotalOrderCost)] = TotalOrderCost.HasValue ? TotalOrderCost.Value : null;
            dictionary[nameof(OrderPlacedDate)] = OrderPlacedDate.HasValue ? OrderPlacedDate.Value : null;
            dictionary[nameof(ExpectedDelivery)] = ExpectedDelivery.HasValue ? ExpectedDelivery.Value : null;
            dictionary[nameof(CancellationReason)] = CancellationReason;
            dictionary[nameof(QuantityReceived)] = QuantityReceived.HasValue ? QuantityReceived.Value : null;
            // FromDictionary reads these same keys, and both sides take them from nameof, so
            // renaming a property changes the stored key on both sides.
            dictionary[nameof(DateReceived)] = DateReceived.HasValue ? DateReceived.Value : null;
            return dictionary;
        }

        /// <summary>
        /// Turns null, empty or whitespace-only text into null and leaves other text as is; for
        /// example, "  " becomes null and "ops" is kept. Only AttestedActingUser goes through it.
        /// </summary>
        private static string? BlankToNull(string? value)
            => string.IsNullOrWhiteSpace(value) ? null : value;

        /// <summary>
        /// Rebuilds an instance from a dictionary shaped like ToDictionary's output. _id is parsed
        /// from its string and falls back to Guid.Empty, while MaterialID and VendorID go through
        /// GetSafeGuidValue. The FriendlyID entry is ignored.
        /// </summary>
        public static ProcurementRequestForQuote FromDictionary(IDictionary<string, object?> dict)
        {
            return new ProcurementRequestForQuote
            {
                _id = Guid.TryParse(dict.GetSafeStringValue(nameof(_id)), out var id) ? id : Guid.Empty,
                DateCreated = dict.GetSafeDateTimeValue(nameof(DateCreated)) ?? default,
                CreatedBy = dict.GetSafeStringValue(nameof(CreatedBy)),
                DateUpdated = dict.GetSafeDateTimeValue(nameof(DateUpdated)) ?? default,
                UpdatedBy = dict.GetSafeStringValue(nameof(UpdatedBy)),
                AttestedActingUser = BlankToNull(dict.GetSafeStringValue(nameof(AttestedActingUser))),
                MaterialID = dict.GetSafeGuidValue(nameof(MaterialID)) ?? Guid.Empty,
                MaterialFriendlyID = dict.GetSafeStringValue(nameof(MaterialFriendlyID)),
                DateInitiated = dict.GetSafeDateTimeValue(nameof(DateInitiated)) ?? default,
                StockAtCreation = dict.GetSafeDecimalValue(nameof(StockAtCreation)),
                QuantityRequested = dict.GetSafeDecimalValue(nameof(QuantityRequested)),
                TargetUnitPrice = dict.GetSafeDecimalValueNullable(nameof(TargetUnitPrice)),
                VendorID = dict.GetSafeGuidValue(nameof(VendorID)),
                VendorFriendlyID = dict.GetSafeStringValue(nameof(VendorFriendlyID)),
                VendorEmail = dict.GetSafeStringValue(nameof(VendorEmail)),
                InternalNotes = dict.GetSafeStringValue(nameof(InternalNotes)),
                ExternalNotes = dict.GetSafeStringValue(nameof(ExternalNotes)),
                Status = dict.GetSafeStringValue(nameof(Status)),
                FinalUnitPrice = dict.GetSafeDecimalValueNullable(nameof(FinalUnitPrice)),
                QuotedLeadTimeDays = dict.GetSafeIntValueNullable(nameof(QuotedLeadTimeDays)),
                TotalOrderCost = dict.GetSafeDecimalValueNullable(nameof(TotalOrderCost)),
                OrderPlacedDate = dict.GetSafeDateTimeValue(nameof(OrderPlacedDate)),
                ExpectedDelivery = dict.GetSafeDateTimeValue(nameof(ExpectedDelivery)),
                CancellationReason = dict.GetSafeStringValue(nameof(CancellationReason)),
                QuantityReceived = dict.GetSafeDecimalValueNullable(nameof(QuantityReceived)),
                DateReceived = dict.GetSafeDateTimeValue(nameof(DateReceived))
            };
        }
    }
}
