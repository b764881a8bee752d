namespace LANBEREX.VendorContext.Core.Notifications;

/// <summary>
/// Service-neutral outbound seam for vendor lifecycle notifications. Vendor changes
/// are published here; a consuming service subscribes and decides how to handle them.
/// </summary>
public interface IVendorNotificationPublication
{
	/// <summary>
	/// The contract only returns a Task. The implementation decides whether completion means the
	/// notification was delivered.
	/// </summary>
	Task Publish(VendorNotification vendorNotification);
}
