using B3.Data.Core.Dictionaries;
using System;
using System.Collections.Generic;
using B3.Data.Core.DapperContrib;
using System.ComponentModel.DataAnnotations;

namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders;

/// <summary>
/// Purchase Order header. Persists to the PurchaseOrders table and participates in the
/// FriendlyID model.
/// </summary>
public sealed class PurchaseOrder : PersistableEntity
{
    /// <summary>
    /// Global unique persisted ID. The
    /// <c>FromDictionary(IDictionary{string, object})</c> factory is the
    /// dictionary-native boundary lane for the persistable entity.
    /// </summary>
    [ExplicitKey]
    [Required]
    public override Guid _id { get; set; }

    public PurchaseOrder()
    {
    }

    /// <summary>
    /// Purchase Order FriendlyID function: the OrderNumber, or "(unvalidated)" when it is blank.
    /// </summary>
    protected override Func<string> FriendlyIDFunc => () => string.IsNullOrWhiteSpace(OrderNumber)
        ? "(unvalidated)"
        : OrderNumber!;

    /// <summary>Creation timestamp.</summary>
    public DateTime DateCreated { get; set; }

    /// <summary>Requesting user that created this purchase order.</summary>
    public string CreatedBy { get; set; } = string.Empty;

    /// <summary>Last-updated timestamp.</summary>
    public DateTime DateUpdated { get; set; }

    /// <summary>Requesting user that last updated this purchase order.</summary>
    public string? UpdatedBy { get; set; }

    /// <summary>
    /// Acting user attested on state-changing calls. Distinct from <see cref="CreatedBy"/> so the
    /// original creator is never overwritten.
    /// </summary>
    public string? AttestedActingUser { get; set; }

    public string OrderNumber { get; set; } = string.Empty;

    public string VendorName { get; set; } = string.Empty;

    public string? VendorReference { get; set; }

    /// <summary>
    /// Resolved vendor row GUID.
    /// </summary>
    public Guid? VendorID { get; set; }

    /// <summary>Friendly ID of the linked vendor.</summary>
    public string? VendorFriendlyID { get; set; }

    /// <summary>
    /// Resolved customer GUID.
    /// </summary>
    public Guid? CustomerID { get; set; }
    public string? CustomerFriendlyID { get; set; }

    /// <summary>Resolved quote GUID (Quote ↔ PO association).</summary>
    public Guid? QuoteID { get; set; }
    public string? QuoteFriendlyID { get; set; }

    public DateTime OrderDate { get; set; }

    public DateTime? ExpectedDate { get; set; }

    public string? Notes { get; set; }

    /// <summary>
    /// FromDictionary assigns Status with no fallback, so this "Draft" default applies only to
    /// instances built in code.
    /// </summary>
    public string Status { get; set; } = PurchaseOrderStatus.Draft;

    /// <summary>
    /// Total value = SUM(<c>QuantityOrdered * UnitCost</c>) across non-archived lines, materialized on
    /// the header so it can be ranked without a per-request aggregation scan.
    /// </summary>
    public decimal TotalValue { get; set; }

    /// <summary>Line-count mirror; recomputed alongside <see cref="TotalValue"/>.</summary>
    public int LineCount { get; set; }

    /// <summary>
    /// Materialized child lines. Not part of the dictionary wire format.
    /// </summary>
    public IReadOnlyList<PurchaseOrderLine> Lines { get; set; } = Array.Empty<PurchaseOrderLine>();

    /// <summary>
    /// Serializes this PurchaseOrder to a dictionary for the existing Core API send/receive boundaries.
    /// </summary>
    public IDictionary<string, object> ToDictionary()
    {
        // Guids are written as strings, while dates and decimals are written as raw values.
        // LineCount and Lines are not part of this shape.
        var dict = new Dictionary<string, object>()
        {
            ["_id"] = _id.ToString()
            , ["FriendlyID"] = FriendlyID
            , ["DateCreated"] = DateCreated
            , ["CreatedBy"] = CreatedBy
            , ["DateUpdated"] = DateUpdated
            , ["OrderNumber"] = OrderNumber
            , ["VendorName"] = VendorName
            , ["Status"] = Status
            , ["OrderDate"] = OrderDate
            , ["TotalValue"] = TotalValue
        };
        // Optional fields are added after the initializer but are always present as keys, holding
        // null when unset.
        dict["UpdatedBy"] = UpdatedBy!;
        dict["AttestedActingUser"] = AttestedActingUser!;
        dict["VendorReference"] = VendorReference!;
        // Nullable Guids are written as a string or null, matching the string form of _id, and
        // FromDictionary reads them back with GetSafeGuidValue.
        dict["VendorID"] = VendorID.HasValue ? VendorID.Value.ToString() : null!;
        dict["VendorFriendlyID"] = VendorFriendlyID!;
        dict["CustomerID"] = CustomerID.HasValue ? CustomerID.Value.ToString() : null!;
        dict["CustomerFriendlyID"] = CustomerFriendlyID!;
        dict["QuoteID"] = QuoteID.HasValue ? QuoteID.Value.ToString() : null!;
        dict["QuoteFriendlyID"] = QuoteFriendlyID!;
        dict["ExpectedDate"] = ExpectedDate!;
        dict["Notes"] = Notes!;
        return dict;
    }

    /// <summary>
    /// Deserializes a PurchaseOrder from the dictionary shape used by the existing Core API boundaries.
    /// </summary>
    public static PurchaseOrder FromDictionary(IDictionary<string, object> dict)
    {
        // _id only parses from a string entry; a malformed or non-string value becomes Guid.Empty.
        // LineCount is not read, so it stays 0, and Lines stays empty. FriendlyID is not read
        // either and is recomputed from OrderNumber.
        return new PurchaseOrder
        {
            _id = Guid.TryParse(dict.GetSafeStringValue("_id"), out var id) ? id : Guid.Empty
            , DateCreated = dict.GetSafeDateTimeValue("DateCreated", false) ?? default
            , CreatedBy = dict.GetSafeStringValue("CreatedBy")!
            , DateUpdated = dict.GetSafeDateTimeValue("DateUpdated", false) ?? default
            , UpdatedBy = dict.GetSafeStringValue("UpdatedBy")!
            , AttestedActingUser = dict.GetSafeStringValue("AttestedActingUser")!
            , OrderNumber = dict.GetSafeStringValue("OrderNumber")!
            , VendorName = dict.GetSafeStringValue("VendorName")!
            , VendorReference = dict.GetSafeStringValue("VendorReference")!
            , VendorID = dict.GetSafeGuidValue("VendorID", false)
            , VendorFriendlyID = dict.GetSafeStringValue("VendorFriendlyID")!
            , CustomerID = dict.GetSafeGuidValue("CustomerID", false)
            , CustomerFriendlyID = dict.GetSafeStringValue("CustomerFriendlyID")!
            , QuoteID = dict.GetSafeGuidValue("QuoteID", false)
            , QuoteFriendlyID = dict.GetSafeStringValue("QuoteFriendlyID")!
            , Status = dict.GetSafeStringValue("Status")!
            , OrderDate = dict.GetSafeDateTimeValue("OrderDate", false) ?? default
            , ExpectedDate = dict.GetSafeDateTimeValue("ExpectedDate", false)
            , Notes = dict.GetSafeStringValue("Notes")!
            , TotalValue = dict.GetSafeDecimalValue("TotalValue", 4)
        };
    }
}
