/*
 * Checks that a procurement request for quote and its receipt survive a trip through ToDictionary
 * and FromDictionary with every value intact. It also checks how FriendlyID is built, that an
 * unset price stays apart from a zero price, and that a blank attested user reads back as null.
 * Request() fills each field except the two unit prices, so every theory case sets only those two.
 */
using LANBEREX.VendorContext.Core.Model.ProcurementRequestsForQuote;

namespace LANBEREX.VendorContext.Core.Tests;

public class ProcurementRequestForQuoteTests
{
    /// <summary>
    /// A fixed UTC value, so the DateTimeKind and the exact ticks can be compared after the round
    /// trip.
    /// </summary>
    private static readonly DateTime When = new(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc);

    /// <summary>
    /// Sets each property except TargetUnitPrice and FinalUnitPrice, so a strict equivalence check
    /// covers the rest of the entity.
    /// </summary>
    private static ProcurementRequestForQuote Request() => new()
    {
        _id = Guid.NewGuid(), DateCreated = When, CreatedBy = "alice", DateUpdated = When, UpdatedBy = "bob",
        AttestedActingUser = "carol", MaterialID = Guid.NewGuid(), MaterialFriendlyID = "M-1", DateInitiated = When,
        StockAtCreation = 2m, QuantityRequested = 50m, Status = ProcurementRequestForQuoteStatus.Ordered,
        VendorID = Guid.NewGuid(), VendorFriendlyID = "Acme-42", VendorEmail = "ap@acme.test", InternalNotes = "in",
        ExternalNotes = "out", QuotedLeadTimeDays = 14, TotalOrderCost = 99.5m, OrderPlacedDate = When,
        ExpectedDelivery = When.AddDays(14), CancellationReason = "none", QuantityReceived = 20m, DateReceived = When
    };

    [Fact]
    public void FriendlyIDIsPrefixAndFirstEightHexDigits()
    {
        // The GUID begins 1a2b3c4d, so the expected FriendlyID is the "PRFQ-" prefix followed by
        // those first eight hex digits.
        var request = new ProcurementRequestForQuote { _id = Guid.Parse("1a2b3c4d-5e6f-4a0b-8c9d-0e1f2a3b4c5d") };

        Assert.Equal("PRFQ-1a2b3c4d", request.FriendlyID);
    }

    [Theory]
    [InlineData(null)]
    [InlineData(0)]
    public void RoundTripKeepsAnUnsetPriceApartFromZero(int? price)
    {
        var request = Request();
        request.TargetUnitPrice = price;
        request.FinalUnitPrice = price;

        var back = ProcurementRequestForQuote.FromDictionary(request.ToDictionary());

        Assert.Equivalent(request, back, strict: true);
        Assert.Equal(price, back.TargetUnitPrice);
        Assert.Equal(price, back.FinalUnitPrice);
    }

    [Fact]
    public void BlankAttestedActingUserReadsBackNull()
    {
        var request = Request();
        // Whitespace alone is written out, yet the test expects it to read back as null rather
        // than as the blank text.
        request.AttestedActingUser = "  ";

        Assert.Null(ProcurementRequestForQuote.FromDictionary(request.ToDictionary()).AttestedActingUser);
    }

    [Fact]
    public void ReceiptRoundTripKeepsTheParentRequest()
    {
        // Only the parent link, quantity and dates are set; strict equivalence then also requires
        // each unset field to stay at its default.
        var receipt = new ProcurementRequestForQuoteReceipt
        {
            _id = Guid.NewGuid(), DateCreated = When, CreatedBy = "alice", DateUpdated = When,
            ProcurementRequestForQuoteID = Guid.NewGuid(), Quantity = 20m, DateReceived = When
        };

        var back = ProcurementRequestForQuoteReceipt.FromDictionary(receipt.ToDictionary());

        Assert.Equal(receipt.ProcurementRequestForQuoteID, back.ProcurementRequestForQuoteID);
        Assert.Equivalent(receipt, back, strict: true);
    }
}
