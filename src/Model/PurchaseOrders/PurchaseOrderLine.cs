using System;
using System.Collections.Generic;
using B3.Data.Core.DapperContrib;
using System.ComponentModel.DataAnnotations;
using B3.Data.Core.Dictionaries;

namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders;

/// <summary>
/// Purchase Order Line, child of PurchaseOrder. Persists to the PurchaseOrderLines table.
/// </summary>
public sealed class PurchaseOrderLine : PersistableEntity
{
    /// <summary>
    /// Global unique persisted ID.
    /// </summary>
    [ExplicitKey]
    [Required]
    public override Guid _id { get; set; }

    public PurchaseOrderLine()
    {
    }

    /// <summary>
    /// Purchase Order Line FriendlyID function: {OrderNumber}-{LineNumber:D3}, scoped to the
    /// parent order so equal line numbers across POs never collide.
    /// </summary>
    protected override Func<string> FriendlyIDFunc => () => $"{OrderNumber}-{LineNumber:D3}";

    /// <summary>Creation timestamp.</summary>
    public DateTime DateCreated { get; set; }

    /// <summary>Requesting user that created this purchase order line.</summary>
    public string CreatedBy { get; set; } = string.Empty;

    /// <summary>Last-updated timestamp.</summary>
    public DateTime DateUpdated { get; set; }

    /// <summary>Requesting user that last updated this purchase order line.</summary>
    public string? UpdatedBy { get; set; }

    /// <summary>
    /// Acting user attested on state-changing calls; mirrors the header contract.
    /// </summary>
    public string? AttestedActingUser { get; set; }

    /// <summary>
    /// This links the line to its header. It is Guid.Empty after FromDictionary when the key is
    /// missing.
    /// </summary>
    public Guid PurchaseOrderID { get; set; }

    /// <summary>
    /// This copies the header's OrderNumber. The line's FriendlyID is built from it, so it must be
    /// kept in step with the header.
    /// </summary>
    public string OrderNumber { get; set; } = string.Empty;

    public int LineNumber { get; set; }

    public Guid ItemReferenceID { get; set; }

    public string Description { get; set; } = string.Empty;

    public decimal QuantityOrdered { get; set; }

    public decimal QuantityReceived { get; set; }

    public string Unit { get; set; } = string.Empty;

    /// <summary>
    /// The header TotalValue sums QuantityOrdered times UnitCost over non-archived lines and
    /// ignores QuantityReceived. For example, 3 × 2.50 plus 10 × 1.20 gives 19.50.
    /// </summary>
    public decimal UnitCost { get; set; }

    /// <summary>
    /// Reference ID of the most recent stock-receipt commit on this line.
    /// </summary>
    public string? LastStockReferenceID { get; set; }

    /// <summary>Timestamp the last stock-receipt event was recorded.</summary>
    public DateTime? LastReceiptRecordedAt { get; set; }

    /// <summary>
    /// Soft delete flag. A line can be archived independently of its header.
    /// </summary>
    public bool IsArchived { get; set; }

    /// <summary>
    /// Serializes this PurchaseOrderLine to a dictionary for the existing Core API send/receive boundaries.
    /// </summary>
    public IDictionary<string, object> ToDictionary()
    {
        // Guids are written as strings; decimals, dates and LineNumber are written as raw values.
        var dict = new Dictionary<string, object>()
        {
            ["_id"] = _id.ToString()
            , ["FriendlyID"] = FriendlyID
            , ["DateCreated"] = DateCreated
            , ["CreatedBy"] = CreatedBy
            , ["DateUpdated"] = DateUpdated
            , ["PurchaseOrderID"] = PurchaseOrderID.ToString()
            , ["OrderNumber"] = OrderNumber
            , ["LineNumber"] = LineNumber
            , ["ItemReferenceID"] = ItemReferenceID.ToString()
            , ["Description"] = Description
            , ["QuantityOrdered"] = QuantityOrdered
            , ["QuantityReceived"] = QuantityReceived
            , ["Unit"] = Unit
            , ["UnitCost"] = UnitCost
            , ["IsArchived"] = IsArchived
        };
        // These keys are always present, with a null value when the field is unset.
        dict["LastStockReferenceID"] = LastStockReferenceID!;
        dict["LastReceiptRecordedAt"] = LastReceiptRecordedAt!;
        dict["AttestedActingUser"] = AttestedActingUser!;
        dict["UpdatedBy"] = UpdatedBy!;
        return dict;
    }

    /// <summary>
    /// Deserializes a PurchaseOrderLine from the dictionary shape used by the existing Core API
    /// boundaries.
    /// </summary>
    public static PurchaseOrderLine FromDictionary(IDictionary<string, object> dict)
    {
        // FriendlyID is not read and is recomputed from OrderNumber and LineNumber. A missing
        // PurchaseOrderID or ItemReferenceID becomes Guid.Empty, and a missing IsArchived becomes
        // false.
        return new PurchaseOrderLine
        {
            _id = Guid.TryParse(dict.GetSafeStringValue("_id"), out var id) ? id : Guid.Empty
            , DateCreated = dict.GetSafeDateTimeValue("DateCreated", false) ?? default
            , CreatedBy = dict.GetSafeStringValue("CreatedBy")!
            , DateUpdated = dict.GetSafeDateTimeValue("DateUpdated", false) ?? default
            , UpdatedBy = dict.GetSafeStringValue("UpdatedBy")!
            , PurchaseOrderID = dict.GetSafeGuidValue("PurchaseOrderID", false) ?? Guid.Empty
            , OrderNumber = dict.GetSafeStringValue("OrderNumber")!
            , LineNumber = dict.GetSafeIntValue("LineNumber")
            , ItemReferenceID = dict.GetSafeGuidValue("ItemReferenceID", false) ?? Guid.Empty
            , Description = dict.GetSafeStringValue("Description")!
            , QuantityOrdered = dict.GetSafeDecimalValue("QuantityOrdered", 4)
            , QuantityReceived = dict.GetSafeDecimalValue("QuantityReceived", 4)
            , Unit = dict.GetSafeStringValue("Unit")!
            , UnitCost = dict.GetSafeDecimalValue("UnitCost", 4)
            , LastStockReferenceID = dict.GetSafeStringValue("LastStockReferenceID")!
            , LastReceiptRecordedAt = dict.GetSafeDateTimeValue("LastReceiptRecordedAt", false)
            , IsArchived = dict.GetSafeBooleanValue("IsArchived", false) ?? false
            , AttestedActingUser = dict.GetSafeStringValue("AttestedActingUser")!
        };
    }
}
