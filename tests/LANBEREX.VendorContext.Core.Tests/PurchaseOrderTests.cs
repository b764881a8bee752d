/*
 * Checks purchase orders, their lines and their receipts. It covers how each type builds its
 * FriendlyID and that each type comes back equivalent after ToDictionary and FromDictionary. It
 * also checks which status strings PurchaseOrderStatus.IsOpen treats as open. When is a fixed UTC
 * time, so dates compare exactly after the round trip.
 */
using LANBEREX.VendorContext.Core.Model.PurchaseOrders;

namespace LANBEREX.VendorContext.Core.Tests;

public class PurchaseOrderTests
{
    private static readonly Guid KnownID = Guid.Parse("1a2b3c4d-5e6f-4a0b-8c9d-0e1f2a3b4c5d");
    private static readonly DateTime When = new(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);

    /// <summary>
    /// A real order number is the FriendlyID as it stands. A whitespace-only number gives the text
    /// "(unvalidated)" instead.
    /// </summary>
    [Theory]
    [InlineData("PO-1001", "PO-1001")]
    [InlineData("  ", "(unvalidated)")]
    public void OrderFriendlyIDIsTheOrderNumber(string orderNumber, string expected)
        => Assert.Equal(expected, new PurchaseOrder { OrderNumber = orderNumber }.FriendlyID);

    /// <summary>
    /// The false case leaves VendorID, CustomerID, QuoteID and ExpectedDate unset. Strict
    /// equivalence then fails if the read supplies values for links that were never written.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OrderRoundTripKeepsTheOptionalLinks(bool set)
    {
        var order = new PurchaseOrder
        {
            _id = Guid.NewGuid(), DateCreated = When, CreatedBy = "alice", DateUpdated = When, UpdatedBy = "bob",
            AttestedActingUser = "carol", OrderNumber = "PO-1001", VendorName = "Acme", VendorReference = "Q-9",
            VendorFriendlyID = "Acme-42", Status = PurchaseOrderStatus.Ordered, OrderDate = When, TotalValue = 19.5m, Notes = "Rush"
        };
        if (set)
        {
            order.VendorID = Guid.NewGuid();
            order.CustomerID = Guid.NewGuid();
            order.QuoteID = Guid.NewGuid();
            order.ExpectedDate = When.AddDays(7);
        }

        var back = PurchaseOrder.FromDictionary(order.ToDictionary());

        Assert.Equivalent(order, back, strict: true);
    }

    /// <summary>
    /// Only Draft, Ordered and PartiallyReceived count as open. Lowercase "draft" is closed, so the
    /// match is case-sensitive, and null is closed too.
    /// </summary>
    [Theory]
    [InlineData(PurchaseOrderStatus.Draft, true)]
    [InlineData(PurchaseOrderStatus.Ordered, true)]
    [InlineData(PurchaseOrderStatus.PartiallyReceived, true)]
    [InlineData(PurchaseOrderStatus.Received, false)]
    [InlineData(PurchaseOrderStatus.Cancelled, false)]
    [InlineData("draft", false)]
    [InlineData(null, false)]
    public void IsOpenForUnfulfilledStatusesOnly(string? status, bool open)
        => Assert.Equal(open, PurchaseOrderStatus.IsOpen(status));

    [Fact]
    public void LineFriendlyIDAndRoundTrip()
    {
        var line = new PurchaseOrderLine
        {
            _id = Guid.NewGuid(), DateCreated = When, CreatedBy = "alice", DateUpdated = When, UpdatedBy = "bob",
            AttestedActingUser = "carol", PurchaseOrderID = Guid.NewGuid(), OrderNumber = "PO-7", LineNumber = 3,
            ItemReferenceID = Guid.NewGuid(), Description = "Bolts", QuantityOrdered = 10m, QuantityReceived = 4m,
            Unit = "ea", UnitCost = 1.2m, LastStockReferenceID = "S-1", LastReceiptRecordedAt = When, IsArchived = true
        };

        var back = PurchaseOrderLine.FromDictionary(line.ToDictionary());

        Assert.Equal("PO-7-003", line.FriendlyID);
        Assert.Equivalent(line, back, strict: true);
        // Checked apart from the equivalence check because it is the one flag set to a non-default
        // value.
        Assert.True(back.IsArchived);
    }

    [Fact]
    public void ReceiptFriendlyIDAndRoundTrip()
    {
        var receipt = new PurchaseOrderReceipt
        {
            _id = KnownID, DateCreated = When, CreatedBy = "alice", DateUpdated = When, PurchaseOrderLineID = Guid.NewGuid(),
            PositionID = Guid.NewGuid(), StockReferenceID = "S-1", Quantity = 4m, Unit = "ea", Bin = "B1", Lot = "L1",
            DateReceived = When, ReceivedBy = "dave", FinalUnitPrice = 1.25m, TotalOrderCost = 5m, InvoiceAttachmentBlobRef = "blob://1"
        };

        var back = PurchaseOrderReceipt.FromDictionary(receipt.ToDictionary());

        // The receipt's FriendlyID is its _id as 32 hex digits with no hyphens, so the fixed
        // KnownID gives a predictable value.
        Assert.Equal("1a2b3c4d5e6f4a0b8c9d0e1f2a3b4c5d", receipt.FriendlyID);
        Assert.Equivalent(receipt, back, strict: true);
        // PurchaseOrderID was never set, so it must read back as Guid.Empty rather than as some
        // other value.
        Assert.Equal(Guid.Empty, back.PurchaseOrderID);
    }
}
