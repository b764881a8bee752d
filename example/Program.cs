/*
 * Drives the vendor library from the outside to show its public surface end to end. It checks a
 * vendor's validation before and after it gets a company name, then writes the vendor to a
 * dictionary and reads it back. It raises a created notification from the read-back vendor. Last,
 * it builds a purchase order with one line, converts the order and the line to dictionaries and
 * back on their own, and prints the order's status and whether that status counts as open.
 */
using LANBEREX.VendorContext.Core.Exceptions;
using LANBEREX.VendorContext.Core.Model;
using LANBEREX.VendorContext.Core.Model.PurchaseOrders;
using LANBEREX.VendorContext.Core.Notifications;

// Uses the library as a calling service would: a vendor, its notification and a purchase order.
var vendor = new Vendor { _id = Guid.NewGuid(), LegacyVendorID = 42, VendorType = VendorType.Production, CreatedBy = "example" };

// Company is still unset here, so Validate reports at least that error, and the exception message
// lists each result it is given.
var invalid = vendor.Validate();
Console.WriteLine($"Empty Company: {new VendorValidationException(invalid.ToList()).Message}");

vendor.Company = "Acme";
Console.WriteLine($"Valid vendor: {vendor.Validate().Count} validation errors");
Console.WriteLine($"FriendlyID: {vendor.FriendlyID}");

// ToDictionary followed by FromDictionary is the round trip that the tests check field by field;
// the vendor read back is what feeds the notification and the order below.
var back = Vendor.FromDictionary(vendor.ToDictionary());
Console.WriteLine($"Read back: {back._id} {back.FriendlyID} {back.Company} {back.VendorType} SendType={back.SendType}");

// The generic argument chooses the notification kind, and the timestamp is passed in rather than
// read inside From.
var created = VendorNotification.From<VendorCreatedNotification>(back, DateTime.UtcNow);
Console.WriteLine($"Notification: {created.NotificationType} for {created.Name} (schema {created.SchemaVersion})");

var line = new PurchaseOrderLine { OrderNumber = "PO-1001", LineNumber = 1, Description = "Bolts", QuantityOrdered = 100, UnitCost = 0.25m };
var order = new PurchaseOrder { _id = Guid.NewGuid(), OrderNumber = "PO-1001", VendorID = back._id, VendorName = back.Company, Lines = [line] };
var orderBack = PurchaseOrder.FromDictionary(order.ToDictionary());
var lineBack = PurchaseOrderLine.FromDictionary(line.ToDictionary());
Console.WriteLine($"Purchase order: {orderBack.FriendlyID} from {orderBack.VendorName}, status {orderBack.Status}, open={PurchaseOrderStatus.IsOpen(orderBack.Status)}");
Console.WriteLine($"Line: {lineBack.FriendlyID} {lineBack.Description} {lineBack.QuantityOrdered} x {lineBack.UnitCost}");
