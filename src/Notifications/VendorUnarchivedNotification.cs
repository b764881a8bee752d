namespace LANBEREX.VendorContext.Core.Notifications;

/// <summary>
/// Published when a vendor transitions from archived to active via
/// <c>Vendor.Unarchive()</c>. Payload matches the full <see cref="VendorNotification"/> shape.
/// </summary>
public sealed class VendorUnarchivedNotification : VendorNotification;
