namespace LANBEREX.VendorContext.Core.Notifications;

/// <summary>
/// Published when a vendor transitions from active to archived via
/// <c>Vendor.Archive()</c>. Payload matches the full <see cref="VendorNotification"/> shape.
/// </summary>
public sealed class VendorArchivedNotification : VendorNotification;
