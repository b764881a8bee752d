/*
 * Checks the Vendor entity. It covers a full dictionary round trip, defaults from a sparse
 * dictionary, property-level validation and the message format of the validation exception. It
 * also covers how FriendlyID is computed until it is pinned by AssignFriendlyID or read from a
 * stored value, and the Archive and Unarchive pair.
 */
using System.ComponentModel.DataAnnotations;
using LANBEREX.VendorContext.Core.Exceptions;
using LANBEREX.VendorContext.Core.Model;

namespace LANBEREX.VendorContext.Core.Tests;

public class VendorTests
{
    [Fact]
    public void DictionaryRoundTripKeepsEveryField()
    {
        // Every property has a non-default value, so the strict equivalence check below covers
        // each field.
        var vendor = new Vendor
        {
            _id = Guid.NewGuid(), LegacyVendorID = 42, Company = "Acme", Address1 = "1 Main St", Address2 = "Suite 2",
            City = "Springfield", State = "IL", Zip = "62701", Phone = "555-0100", OtherPhone = "555-0101",
            Fax = "555-0102", Email = "ap@acme.test", Contact = "Pat", Comments = "Net terms", SendType = "Email",
            VendorType = VendorType.Production, IsInternal = true, LegalName = "Acme Inc.", PaymentTerms = "Net 30",
            TaxID = "12-3456789", CreatedBy = "alice", UpdatedBy = "bob", IsArchived = true,
            DateCreated = new DateTime(2026, 3, 4, 5, 6, 7, DateTimeKind.Utc), DateUpdated = new DateTime(2026, 4, 5, 6, 7, 8, DateTimeKind.Utc)
        };

        var dictionary = vendor.ToDictionary();
        var back = Vendor.FromDictionary(dictionary);

        // VendorType is written as its enum name, not its number.
        Assert.Equal("Production", dictionary["VendorType"]);
        // The FriendlyID that was written comes back stored; pinning the original's makes the two alike.
        vendor.AssignFriendlyID();
        // The stored value is the company name, a hyphen and LegacyVendorID 42.
        Assert.Equal("Acme-42", back.StoredFriendlyID);
        Assert.Equivalent(vendor, back, strict: true);
    }

    [Fact]
    public void SparseDictionaryGivesDefaults()
    {
        // Only Company is present. The missing _id gives Guid.Empty, SendType falls back to
        // "Print" and VendorType falls back to Inventory.
        var vendor = Vendor.FromDictionary(new Dictionary<string, object> { ["Company"] = "Acme" });

        Assert.Equal(Guid.Empty, vendor._id);
        Assert.Equal("Print", vendor.SendType);
        Assert.Equal(VendorType.Inventory, vendor.VendorType);
    }

    [Fact]
    public void ValidateNamesEachFailingProperty()
    {
        // An empty Company, a three-letter State and an over-long Zip each produce one result,
        // each naming its property. A two-letter State and a nine-digit ZIP in the 5-4 form pass.
        var results = new Vendor { Company = "", State = "ILL", Zip = "12345-67890" }.Validate();

        Assert.Equal(["Company", "State", "Zip"], results.SelectMany(result => result.MemberNames).Order());
        Assert.Empty(new Vendor { Company = "Acme", State = "IL", Zip = "12345-6789" }.Validate());
    }

    [Fact]
    public void ValidationExceptionJoinsTheMessages()
    {
        // The message is a fixed prefix followed by each result's message joined with "; ".
        var exception = new VendorValidationException([new ValidationResult("A"), new ValidationResult("B")]);

        Assert.Equal("Vendor validation failed: A; B", exception.Message);
    }

    [Fact]
    public void FriendlyIDIsComputedUntilPinnedOrStored()
    {
        // With no LegacyVendorID, the computed value is the company name followed by a bare
        // hyphen.
        var vendor = new Vendor { Company = "Acme" };
        Assert.Equal("Acme-", vendor.FriendlyID);

        vendor.LegacyVendorID = 42;
        // AssignFriendlyID pins the current value, so renaming the company afterward leaves
        // FriendlyID unchanged.
        vendor.AssignFriendlyID();
        vendor.Company = "Acme Renamed";
        Assert.Equal("Acme-42", vendor.FriendlyID);

        var dictionary = new Vendor { Company = "Other", LegacyVendorID = 7 }.ToDictionary();
        // A FriendlyID present in the dictionary wins over the one computed from Company and
        // LegacyVendorID.
        dictionary["FriendlyID"] = "V-100";
        Assert.Equal("V-100", Vendor.FromDictionary(dictionary).FriendlyID);
    }

    [Fact]
    public void ArchiveAndUnarchiveSetIsArchived()
    {
        // Archive and Unarchive each set IsArchived, so calling them in turn switches the flag on
        // and then off.
        var vendor = new Vendor();

        vendor.Archive();
        Assert.True(vendor.IsArchived);
        vendor.Unarchive();
        Assert.False(vendor.IsArchived);
    }
}
