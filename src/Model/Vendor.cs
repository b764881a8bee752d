using B3.Data.Core.Dictionaries;
using B3.Data.Core.DapperContrib;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace LANBEREX.VendorContext.Core.Model;

/// <summary>
/// Vendor model. Persists to the Vendors table and participates in the FriendlyID model.
/// </summary>
public sealed class Vendor : PersistableEntity
{
    /// <summary>
    /// Global unique persisted ID. Read from the <c>_id</c> entry by
    /// <see cref="FromDictionary(IDictionary{string, object})"/>.
    /// </summary>
    [ExplicitKey]
    [Required]
    public override Guid _id { get; set; }

    /// <summary>
    /// Stored FriendlyID for deterministic round trips. When empty, the
    /// <see cref="FriendlyIDFunc"/> falls back to ComputeFriendlyID.
    /// </summary>
    public string? StoredFriendlyID { get; set; }

    public Vendor()
    {
    }

    /// <summary>
    /// Vendor FriendlyID function used when no stored override was set — {Company}-{LegacyVendorID}.
    /// </summary>
    protected override Func<string> FriendlyIDFunc => () => string.IsNullOrEmpty(StoredFriendlyID)
        ? ComputeFriendlyID()
        : StoredFriendlyID!;

    /// <summary>
    /// Computes a Vendor friendly ID from the company name and legacy vendor id.
    /// </summary>
    public static string ComputeFriendlyID(string company, int? legacyVendorID)
    {
        // A null LegacyVendorID formats as nothing, so ("Acme", 42) gives "Acme-42" and ("Acme",
        // null) gives "Acme-". A company name that contains '-' makes the result ambiguous to
        // split back apart.
        return $"{company}-{legacyVendorID}";
    }

    /// <summary>
    /// Uses the current Company and LegacyVendorID, so the fallback FriendlyID changes whenever
    /// either one changes, until a value is stored.
    /// </summary>
    private string ComputeFriendlyID() => ComputeFriendlyID(Company, LegacyVendorID);

    /// <summary>
    /// Assign the friendly ID from the current object's Company and LegacyVendorID.
    /// </summary>
    public void AssignFriendlyID()
    {
        // Pins the FriendlyID. FriendlyIDFunc prefers a non-empty stored value, so a later Company
        // rename no longer changes the ID.
        StoredFriendlyID = ComputeFriendlyID();
    }

    // -------------------- Required / Optional fields --------------------

    /// <summary>Required. Vendor company name.</summary>
    [Required]
    [StringLength(256)]
    public string Company { get; set; } = string.Empty;

    /// <summary>Legacy/source vendor ID.</summary>
    public int? LegacyVendorID { get; set; }

    [StringLength(256)]
    public string? Address1 { get; set; }

    [StringLength(256)]
    public string? Address2 { get; set; }

    [StringLength(128)]
    public string? City { get; set; }

    /// <summary>
    /// Two characters fits a two-letter state code.
    /// </summary>
    [StringLength(2)]
    public string? State { get; set; }

    /// <summary>
    /// Ten characters fits a ZIP+4 code such as "12345-6789".
    /// </summary>
    [StringLength(10)]
    public string? Zip { get; set; }

    [StringLength(25)]
    public string? Phone { get; set; }

    [StringLength(25)]
    public string? OtherPhone { get; set; }

    [StringLength(25)]
    public string? Fax { get; set; }

    [StringLength(128)]
    public string? Email { get; set; }

    [StringLength(256)]
    public string? Contact { get; set; }

    [StringLength(300)]
    public string? Comments { get; set; }

    /// <summary>Required. Delivery method (e.g. "Print" or "Email"); defaults to "Print".</summary>
    [Required]
    [StringLength(64)]
    public string SendType { get; set; } = "Print";

    /// <summary>
    /// Typed vendor category; serialized by name.
    /// </summary>
    public VendorType VendorType { get; set; }

    public bool IsInternal { get; set; }

    /// <summary>AP/legal name, if distinct from the operating name.</summary>
    [StringLength(256)]
    public string? LegalName { get; set; }

    /// <summary>Payment terms (e.g. "Net 30").</summary>
    [StringLength(128)]
    public string? PaymentTerms { get; set; }

    /// <summary>Tax ID / EIN. Sensitive — never log or echo in plaintext.</summary>
    [StringLength(64)]
    public string? TaxID { get; set; }

    /// <summary>Creation timestamp.</summary>
    public DateTime DateCreated { get; set; }

    /// <summary>Requesting user that created this vendor.</summary>
    [StringLength(128)]
    public string CreatedBy { get; set; } = string.Empty;

    /// <summary>Last-updated timestamp.</summary>
    public DateTime DateUpdated { get; set; }

    /// <summary>Requesting user that last updated this vendor.</summary>
    [StringLength(128)]
    public string? UpdatedBy { get; set; }

    /// <summary>
    /// Soft delete flag. Never hard-deletes a vendor.
    /// </summary>
    public bool IsArchived { get; set; }

    // -------------------- Domain methods --------------------

    /// <summary>
    /// Archives this vendor (soft delete).
    /// </summary>
    public void Archive() => IsArchived = true;

    /// <summary>
    /// Unarchives this vendor.
    /// </summary>
    public void Unarchive() => IsArchived = false;

    /// <summary>
    /// Validates the vendor and returns a list of validation errors.
    /// </summary>
    /// <returns>List of validation errors (empty if valid).</returns>
    public IList<ValidationResult> Validate()
    {
        var results = new List<ValidationResult>();
        // DeclaredOnly limits the check to properties declared on Vendor. Inherited
        // PersistableEntity members are skipped, but the _id override is declared here and is
        // included.
        var properties = typeof(Vendor).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

        foreach (var property in properties)
        {
            var attributes = property
                .GetCustomAttributes(typeof(ValidationAttribute), true)
                .Cast<ValidationAttribute>()
                .ToArray();

            // Properties without validation attributes are skipped, so no context is built for
            // them.
            if (attributes.Length != 0)
            {
                // MemberName makes each ValidationResult name the failing property.
                var context = new ValidationContext(this)
                {
                    MemberName = property.Name
                };

                // Failures are appended and the loop continues, so every invalid property is
                // reported, not only the first. StringLength accepts null, so unset optional
                // fields pass. Required rejects an empty string, so Company = "" fails.
                Validator.TryValidateValue(property.GetValue(this), context, results, attributes);
            }
        }

        return results;
    }

    // -------------------- Serialization boundary --------------------

    public IDictionary<string, object> ToDictionary()
    {
        // FriendlyID is written from FriendlyIDFunc, either the stored value or the computed
        // fallback. Optional fields are always present as keys, with a null value when unset.
        // VendorType is written by its enum name.
        return new Dictionary<string, object>
        {
            ["_id"] = _id.ToString(),
            ["FriendlyID"] = FriendlyID,
            ["LegacyVendorID"] = LegacyVendorID!,
            ["Company"] = Company,
            ["Address1"] = Address1!,
            ["Address2"] = Address2!,
            ["City"] = City!,
            ["State"] = State!,
            ["Zip"] = Zip!,
            ["Phone"] = Phone!,
            ["OtherPhone"] = OtherPhone!,
            ["Fax"] = Fax!,
            ["Email"] = Email!,
            ["Contact"] = Contact!,
            ["Comments"] = Comments!,
            ["SendType"] = SendType,
            ["VendorType"] = this.VendorType.ToString(),
            ["IsInternal"] = IsInternal,
            ["LegalName"] = LegalName!,
            ["PaymentTerms"] = PaymentTerms!,
            ["TaxID"] = TaxID!,
            ["DateCreated"] = DateCreated,
            ["CreatedBy"] = CreatedBy,
            ["DateUpdated"] = DateUpdated,
            ["UpdatedBy"] = UpdatedBy!,
            ["IsArchived"] = IsArchived
        };
    }

    public static Vendor FromDictionary(IDictionary<string, object> dict)
    {
        // The FriendlyID entry lands in StoredFriendlyID, so a round trip keeps the same ID even
        // if Company has changed since. SendType falls back to "Print" to match the property
        // initializer.
        return new Vendor()
        {
            _id = dict.GetSafeGuidValue("_id", false) ?? Guid.Empty,
            StoredFriendlyID = dict.GetSafeStringValue("FriendlyID"),
            LegacyVendorID = dict.GetSafeIntValueNullable("LegacyVendorID", false),
            Company = dict.GetSafeStringValue("Company") ?? string.Empty,
            Address1 = dict.GetSafeStringValue("Address1"),
            Address2 = dict.GetSafeStringValue("Address2"),
            City = dict.GetSafeStringValue("City"),
            State = dict.GetSafeStringValue("State"),
            Zip = dict.GetSafeStringValue("Zip"),
            Phone = dict.GetSafeStringValue("Phone"),
            OtherPhone = dict.GetSafeStringValue("OtherPhone"),
            Fax = dict.GetSafeStringValue("Fax"),
            Email = dict.GetSafeStringValue("Email"),
            Contact = dict.GetSafeStringValue("Contact"),
            Comments = dict.GetSafeStringValue("Comments"),
            SendType = dict.GetSafeStringValue("SendType") ?? "Print",
            VendorType = dict.GetSafeEnumValue<VendorType>("VendorType", false),
            IsInternal = dict.GetSafeBooleanValueNullable("IsInternal", false) ?? false,
            LegalName = dict.GetSafeStringValue("LegalName"),
            PaymentTerms = dict.GetSafeStringValue("PaymentTerms"),
            TaxID = dict.GetSafeStringValue("TaxID"),
            DateCreated = dict.GetSafeDateTimeValue("DateCreated", false) ?? default,
            CreatedBy = dict.GetSafeStringValue("CreatedBy") ?? string.Empty,
            DateUpdated = dict.GetSafeDateTimeValue("DateUpdated", false) ?? default,
            UpdatedBy = dict.GetSafeStringValue("UpdatedBy"),
            IsArchived = dict.GetSafeBooleanValueNullable("IsArchived", false) ?? false
        };
    }
}
