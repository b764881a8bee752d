namespace LANBEREX.VendorContext.Core.Notifications;

/// <summary>
/// Published when an existing vendor is recorded (upsert with an existing
/// <c>_id</c>). Payload matches the full <see cref="VendorNotification"/> shape.
/// </summary>
public sealed class VendorUpdatedNotification : VendorNotification;
