/*
 * Checks vendor notifications. From copies vendor fields into the notification, stamps it with the
 * given time and sets schema version 1. NotificationType comes from the concrete class, and
 * ToDictionary with FromDictionary returns the same values. A bad _id in a dictionary reads back
 * as Guid.Empty without throwing.
 */
using LANBEREX.VendorContext.Core.Model;
using LANBEREX.VendorContext.Core.Notifications;

namespace LANBEREX.VendorContext.Core.Tests;

public class VendorNotificationTests
{
    private static readonly DateTime OccurredUtc = new(2026, 5, 6, 7, 8, 9, DateTimeKind.Utc);

    /// <summary>
    /// Sets distinct, non-default values on the vendor, so each mapped field in the assertions can
    /// be traced back to its source.
    /// </summary>
    private static VendorUpdatedNotification FromVendor() => VendorNotification.From<VendorUpdatedNotification>(new Vendor
    {
        _id = Guid.NewGuid(), LegacyVendorID = 9, Company = "Acme", Contact = "Pat", VendorType = VendorType.Both,
        City = "Springfield", SendType = "Email", IsInternal = true, IsArchived = true, TaxID = "12-3456789"
    }, OccurredUtc);

    [Fact]
    public void FromMapsTheVendorAndStampsTimeAndSchema()
    {
        var notification = FromVendor();

        Assert.Equal("Acme", notification.Name);
        Assert.Equal("Pat", notification.ContactName);
        // The enum is carried in the notification as its name text, not its number.
        Assert.Equal("Both", notification.VendorType);
        Assert.Equal(9, notification.LegacyVendorID);
        Assert.Equal("Springfield", notification.City);
        Assert.True(notification.IsInternal);
        Assert.Equal(OccurredUtc, notification.OccurredUtc);
        Assert.Equal(1, notification.SchemaVersion);
    }

    /// <summary>
    /// Each expected value is the class name with its trailing "Notification" removed, e.g.
    /// VendorArchivedNotification gives "VendorArchived".
    /// </summary>
    public static TheoryData<VendorNotification, string> Kinds => new()
    {
        { new VendorCreatedNotification(), "VendorCreated" },
        { new VendorUpdatedNotification(), "VendorUpdated" },
        { new VendorArchivedNotification(), "VendorArchived" },
        { new VendorUnarchivedNotification(), "VendorUnarchived" }
    };

    [Theory]
    [MemberData(nameof(Kinds))]
    public void NotificationTypeComesFromTheTypeName(VendorNotification notification, string expected)
        => Assert.Equal(expected, notification.NotificationType);

    [Fact]
    public void DictionaryRoundTripGivesTheSameValues()
    {
        var notification = FromVendor();
        // The concrete type is given as the generic argument, so the read builds the same
        // notification kind it started from.
        var back = VendorNotification.FromDictionary<VendorUpdatedNotification>(notification.ToDictionary());

        Assert.Equivalent(notification, back, strict: true);
    }

    [Fact]
    public void UnparsableIDGivesEmptyGuid()
    {
        // The dictionary holds only an unparsable _id. The test expects Guid.Empty instead of an
        // exception, and the other fields stay at their defaults.
        var back = VendorNotification.FromDictionary<VendorCreatedNotification>(new Dictionary<string, object> { ["_id"] = "not-a-guid" });

        Assert.Equal(Guid.Empty, back._id);
    }
}
