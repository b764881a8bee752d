namespace LANBEREX.VendorContext.Core.Notifications;

/// <summary>
/// Published when a new vendor is persisted. Payload matches the full
/// <see cref="VendorNotification"/> shape (vendor at creation time, <c>IsArchived = false</c>).
/// </summary>
public sealed class VendorCreatedNotification : VendorNotification;
