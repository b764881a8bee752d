using LANBEREX.VendorContext.Core.Model;

namespace LANBEREX.VendorContext.Core.Tests;

public class VendorTests
{
    [Fact]
    public void DictionaryRoundTripKeepsEveryField()
    {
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

        Assert.Equal("Production", dictionary["VendorType"]);
        Assert.Equal(dictionary, back.ToDictionary());
        Assert.Equal("Acme-42", back.StoredFriendlyID);
        Assert.True(back.IsInternal);
        Assert.True(back.IsArchived);
        Assert.Equal(vendor.DateCreated, back.DateCreated);
        Assert.Equal(vendor.DateUpdated, back.DateUpdated);
    }
}
