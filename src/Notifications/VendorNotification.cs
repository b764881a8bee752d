namespace LANBEREX.VendorContext.Core.Notifications;
using B3.Data.Core.Dictionaries;
using LANBEREX.VendorContext.Core.Model;

/// <summary>
/// Full-shape notification for a vendor lifecycle event. This record represents the
/// vendor at the time the event fires; it never combines event status with partial entity
/// state. Emitted by Created, Updated, Archived, and Unarchived.
/// </summary>
/// <remarks>
/// <para>
/// <see cref="NotificationType"/> is computed from the concrete type name — never from a
/// string constant — so
/// <c>typeof(VendorCreatedNotification).Name.Replace("Notification", string.Empty)</c>
/// cannot drift from the derived value.
/// </para>
/// <para>
/// <see cref="SchemaVersion"/> starts at 1. Bump it whenever a field is renamed, removed,
/// or whenever a required field is added (an optional/nullable addition does not require
/// a bump).
/// </para>
/// </remarks>
public abstract class VendorNotification
{
    /// <summary>Current wire-format schema version written into every notification.</summary>
    public const int CurrentSchemaVersion = 1;

    /// <summary>Source bounded context written on every notification.</summary>
    public const string SourceContext = "Vendor";

    /// <summary>
    /// String.Replace removes every occurrence, not only a trailing one, so a subclass should carry
    /// this text only at the end of its name; "VendorArchivedNotification" yields "VendorArchived".
    /// </summary>
    private const string NotificationTypeSuffix = "Notification";

    /// <summary>
    /// Derived from the concrete type name (e.g. <c>VendorCreatedNotification</c> →
    /// <c>"VendorCreated"</c>). Never hardcoded — always computed from
    /// <c>GetType().Name</c> so it cannot drift.
    /// </summary>
    public string NotificationType => GetType().Name.Replace(NotificationTypeSuffix, string.Empty);

    /// <summary>The vendor's persisted ID.</summary>
    public Guid _id { get; set; }

    /// <summary>The legacy/source vendor ID at the time the event fires.</summary>
    public int? LegacyVendorID { get; set; }

    /// <summary>The string name of the vendor type at the time the event fires.</summary>
    public string VendorType { get; set; } = string.Empty;

    /// <summary>The vendor's company name at the time the event fires.</summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>The primary contact name at the time the event fires.</summary>
    public string? ContactName { get; set; }

    /// <summary>Address line 1 at the time the event fires.</summary>
    public string? Address1 { get; set; }

    /// <summary>Address line 2 at the time the event fires.</summary>
    public string? Address2 { get; set; }

    /// <summary>City at the time the event fires.</summary>
    public string? City { get; set; }

    /// <summary>State at the time the event fires.</summary>
    public string? State { get; set; }

    /// <summary>Zip code at the time the event fires.</summary>
    public string? Zip { get; set; }

    /// <summary>Primary phone at the time the event fires.</summary>
    public string? Phone { get; set; }

    /// <summary>Secondary phone at the time the event fires.</summary>
    public string? OtherPhone { get; set; }

    /// <summary>Fax number at the time the event fires.</summary>
    public string? Fax { get; set; }

    /// <summary>Email address at the time the event fires.</summary>
    public string? Email { get; set; }

    /// <summary>Send type (e.g. "Print" or "Email") at the time the event fires.</summary>
    public string SendType { get; set; } = string.Empty;

    /// <summary>True if this is an internal vendor at the time the event fires.</summary>
    public bool IsInternal { get; set; }

    /// <summary>Whether the vendor is archived at the time the event fires.</summary>
    public bool IsArchived { get; set; }

    /// <summary>AP/legal name, if distinct from the operating name.</summary>
    public string? LegalName { get; set; }

    /// <summary>Payment terms at the time the event fires.</summary>
    public string? PaymentTerms { get; set; }

    /// <summary>Tax ID / EIN at the time the event fires.</summary>
    public string? TaxID { get; set; }

    /// <summary>UTC instant the change committed in the source system.</summary>
    public DateTime OccurredUtc { get; set; }

    /// <summary>Schema version. Starts at 1; bumped on any breaking change to this class.</summary>
    public int SchemaVersion { get; set; } = CurrentSchemaVersion;

    /// <summary>
    /// Builds a fully-populated notification from the current vendor at the time an
    /// event occurs. <paramref name="occurredUtc"/> is stamped explicitly on the returned
    /// instance — never relies on a default.
    /// </summary>
    public static TNotification From<TNotification>(Vendor vendor, DateTime occurredUtc)
        where TNotification : VendorNotification, new() => new()
        {
            // Wire names differ from the Vendor ones here: Company becomes Name, Contact becomes
            // ContactName, and the VendorType enum is carried by its name. SchemaVersion is
            // stamped from the constant rather than left to the property initializer.
            _id = vendor._id,
            LegacyVendorID = vendor.LegacyVendorID,
            VendorType = vendor.VendorType.ToString(),
            Name = vendor.Company,
            ContactName = vendor.Contact,
            Address1 = vendor.Address1,
            Address2 = vendor.Address2,
            City = vendor.City,
            State = vendor.State,
            Zip = vendor.Zip,
            Phone = vendor.Phone,
            OtherPhone = vendor.OtherPhone,
            Fax = vendor.Fax,
            Email = vendor.Email,
            SendType = vendor.SendType,
            IsInternal = vendor.IsInternal,
            IsArchived = vendor.IsArchived,
            LegalName = vendor.LegalName,
            PaymentTerms = vendor.PaymentTerms,
            TaxID = vendor.TaxID,
            OccurredUtc = occurredUtc,
            SchemaVersion = CurrentSchemaVersion
        };

    /// <summary>Serializes this notification to the dictionary wire format.</summary>
    public IDictionary<string, object> ToDictionary() => new Dictionary<string, object>
    {
        ["_id"] = _id.ToString(),
        ["LegacyVendorID"] = LegacyVendorID!,
        ["VendorType"] = VendorType,
        ["Name"] = Name,
        ["ContactName"] = ContactName!,
        ["Address1"] = Address1!,
        ["Address2"] = Address2!,
        ["City"] = City!,
        ["State"] = State!,
        ["Zip"] = Zip!,
        ["Phone"] = Phone!,
        ["OtherPhone"] = OtherPhone!,
        ["Fax"] = Fax!,
        ["Email"] = Email!,
        ["SendType"] = SendType,
        ["IsInternal"] = IsInternal,
        ["IsArchived"] = IsArchived,
        ["LegalName"] = LegalName!,
        ["PaymentTerms"] = PaymentTerms!,
        ["TaxID"] = TaxID!,
        ["OccurredUtc"] = OccurredUtc,
        ["SchemaVersion"] = SchemaVersion
    };

    /// <summary>
    /// Deserializes a wire-format dictionary into a typed notification instance.
    /// A missing or invalid <c>_id</c> yields <see cref="Guid.Empty"/>.
    /// </summary>
    public static TNotification FromDictionary<TNotification>(IDictionary<string, object> payload)
        where TNotification : VendorNotification, new() => new()
        {
            // VendorType stays a plain string on this side, so no enum parsing happens. Missing
            // required strings become empty, missing flags become false, and a missing or
            // unparsable _id becomes Guid.Empty rather than throwing.
            _id = payload.GetSafeGuidValue("_id", false) ?? Guid.Empty,
            LegacyVendorID = payload.GetSafeIntValueNullable("LegacyVendorID", false),
            VendorType = payload.GetSafeStringValue("VendorType") ?? string.Empty,
            Name = payload.GetSafeStringValue("Name") ?? string.Empty,
            ContactName = payload.GetSafeStringValue("ContactName"),
            Address1 = payload.GetSafeStringValue("Address1"),
            Address2 = payload.GetSafeStringValue("Address2"),
            City = payload.GetSafeStringValue("City"),
            State = payload.GetSafeStringValue("State"),
            Zip = payload.GetSafeStringValue("Zip"),
            Phone = payload.GetSafeStringValue("Phone"),
            OtherPhone = payload.GetSafeStringValue("OtherPhone"),
            Fax = payload.GetSafeStringValue("Fax"),
            Email = payload.GetSafeStringValue("Email"),
            SendType = payload.GetSafeStringValue("SendType") ?? string.Empty,
            IsInternal = payload.GetSafeBooleanValueNullable("IsInternal", false) ?? false,
            IsArchived = payload.GetSafeBooleanValueNullable("IsArchived", false) ?? false,
            LegalName = payload.GetSafeStringValue("LegalName"),
            PaymentTerms = payload.GetSafeStringValue("PaymentTerms"),
            TaxID = payload.GetSafeStringValue("TaxID"),
            OccurredUtc = payload.GetSafeDateTimeValue("OccurredUtc", false) ?? default,
            SchemaVersion = payload.GetSafeIntValueNullable("SchemaVersion", false) ?? CurrentSchemaVersion
        };
}
