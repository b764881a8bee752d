using B3.Data.Core.Dictionaries;
using B3.Data.Core.DapperContrib;
using System.ComponentModel.DataAnnotations;

namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders
{
    /// <summary>
    /// A receipt event against a PurchaseOrderLine. A line may have multiple receipts.
    ///
    /// PurchaseOrderID is denormalized for PO-level receipt queries;
    /// PurchaseOrderLineID remains the integrity parent.
    /// </summary>
    public sealed class PurchaseOrderReceipt : B3.Data.Core.PersistableEntity
    {
        /// <summary>
        /// Required never fails on a non-nullable Guid, because the value is never null. An unset
        /// id stays Guid.Empty and still passes validation.
        /// </summary>
        [ExplicitKey]
        [Required]
        public override Guid _id { get; set; }

        /// <summary>
        /// FriendlyID is the id as 32 lowercase hex digits with no hyphens. It has no prefix and is
        /// not shortened.
        /// </summary>
        protected override Func<string> FriendlyIDFunc => () => _id.ToString("N");

        public DateTime DateCreated { get; set; }
        public string CreatedBy { get; set; } = string.Empty;
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// `_id` of the PurchaseOrder this receipt rolls up under.
        /// <c>Guid.Empty</c> when the receipt is not filed under any PO.
        /// </summary>
        public Guid PurchaseOrderID { get; set; }

        /// <summary>
        /// `_id` of the PurchaseOrderLine this receipt rolls up under.
        /// </summary>
        public Guid PurchaseOrderLineID { get; set; }

        /// <summary>
        /// Physical location (bin); <c>Guid.Empty</c> when none is set.
        /// </summary>
        public Guid PositionID { get; set; }

        /// <summary>
        /// The stock reference captured at receipt time.
        /// </summary>
        public string StockReferenceID { get; set; } = string.Empty;

        /// <summary>
        /// Measured in this receipt's Unit. Receipts against the same line can use different units.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Per-receipt unit-of-measure.
        /// </summary>
        public string Unit { get; set; } = string.Empty;

        /// <summary>
        /// Optional name of the storage bin or location for this receipt event. May be empty.
        /// </summary>
        public string Bin { get; set; } = string.Empty;

        /// <summary>
        /// Optional lot or batch code for this receipt event. May be empty.
        /// </summary>
        public string Lot { get; set; } = string.Empty;

        public DateTime DateReceived { get; set; }

        /// <summary>
        /// Name of the user who recorded the receipt.
        /// </summary>
        public string ReceivedBy { get; set; } = string.Empty;

        /// <summary>
        /// Actual unit price paid on this shipment.
        /// </summary>
        public decimal FinalUnitPrice { get; set; }

        /// <summary>
        /// What this shipment actually cost all-in.
        /// </summary>
        public decimal TotalOrderCost { get; set; }

        /// <summary>
        /// Reference to the persisted receipt invoice. May be empty.
        /// </summary>
        public string InvoiceAttachmentBlobRef { get; set; } = string.Empty;

        /// <summary>
        /// Keys come from nameof, so renaming a property also renames its stored key, and
        /// FromDictionary must read the same names. Guids are written as strings in the hyphenated
        /// form. Decimals and dates stay as values.
        /// </summary>
        public IDictionary<string, object?> ToDictionary()
            => new Dictionary<string, object?>
               {
                       [nameof(_id)] = _id.ToString(),
                       [nameof(FriendlyID)] = FriendlyID,
                       [nameof(DateCreated)] = DateCreated,
                       [nameof(CreatedBy)] = CreatedBy,
                       [nameof(DateUpdated)] = DateUpdated,
                       [nameof(PurchaseOrderID)] = PurchaseOrderID.ToString(),
                       [nameof(PurchaseOrderLineID)] = PurchaseOrderLineID.ToString(),
                       [nameof(PositionID)] = PositionID.ToString(),
                       [nameof(StockReferenceID)] = StockReferenceID,
                       [nameof(Quantity)] = Quantity,
                       [nameof(Unit)] = Unit,
                       [nameof(Bin)] = Bin,
                       [nameof(Lot)] = Lot,
                       [nameof(DateReceived)] = DateReceived,
                       [nameof(ReceivedBy)] = ReceivedBy,
                       [nameof(FinalUnitPrice)] = FinalUnitPrice,
                       [nameof(TotalOrderCost)] = TotalOrderCost,
                       [nameof(InvoiceAttachmentBlobRef)] = InvoiceAttachmentBlobRef
               };

        /// <summary>
        /// A missing or unparsable _id becomes Guid.Empty rather than throwing. Missing dates
        /// become default(DateTime). Missing Guid fields become Guid.Empty, which for
        /// PurchaseOrderID and PositionID means "no PO" and "no bin". FriendlyID is not read back
        /// because it is derived from _id.
        /// </summary>
        public static PurchaseOrderReceipt FromDictionary(IDictionary<string, object?> dict)
            => new()
               {
                       _id = Guid.TryParse(dict.GetSafeStringValue(nameof(_id)), out var id) ? id : Guid.Empty,
                       DateCreated = dict.GetSafeDateTimeValue(nameof(DateCreated)) ?? default,
                       CreatedBy = dict.GetSafeStringValue(nameof(CreatedBy)),
                       DateUpdated = dict.GetSafeDateTimeValue(nameof(DateUpdated)) ?? default,
                       PurchaseOrderID = dict.GetSafeGuidValue(nameof(PurchaseOrderID)) ?? Guid.Empty,
                       PurchaseOrderLineID = dict.GetSafeGuidValue(nameof(PurchaseOrderLineID)) ?? Guid.Empty,
                       PositionID = dict.GetSafeGuidValue(nameof(PositionID)) ?? Guid.Empty,
                       StockReferenceID = dict.GetSafeStringValue(nameof(StockReferenceID)),
                       Quantity = dict.GetSafeDecimalValue(nameof(Quantity)),
                       Unit = dict.GetSafeStringValue(nameof(Unit)),
                       Bin = dict.GetSafeStringValue(nameof(Bin)),
                       Lot = dict.GetSafeStringValue(nameof(Lot)),
                       DateReceived = dict.GetSafeDateTimeValue(nameof(DateReceived)) ?? default,
                       ReceivedBy = dict.GetSafeStringValue(nameof(ReceivedBy)),
                       FinalUnitPrice = dict.GetSafeDecimalValue(nameof(FinalUnitPrice)),
                       TotalOrderCost = dict.GetSafeDecimalValue(nameof(TotalOrderCost)),
                       InvoiceAttachmentBlobRef = dict.GetSafeStringValue(nameof(InvoiceAttachmentBlobRef))
               };
    }
}
