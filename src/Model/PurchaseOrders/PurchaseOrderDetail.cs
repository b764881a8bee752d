namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders;

/// <summary>
/// Aggregated PO header + child lines response for the <c>/Details</c> endpoint. Avoids the
/// extra round-trip a client would otherwise need (one <c>Get/ByFriendlyID</c>
/// + one <c>Search</c> by <c>purchaseOrderID</c>).
/// </summary>
public sealed class PurchaseOrderDetail
{
    /// <summary>Header row (same shape returned by <c>Get/ByFriendlyID</c>).</summary>
    public required PurchaseOrder Order { get; init; }

    /// <summary>Child lines of the order.</summary>
    public required IReadOnlyList<PurchaseOrderLine> Lines { get; init; }
}
