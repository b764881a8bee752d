/*
 * Names the data lists for vendors, purchase orders, their lines and receipts, and procurement
 * requests for quote and their receipts, kept as constants so every reference shares one spelling.
 */
namespace LANBEREX.VendorContext.Core
{
    public static class ApplicationConstants
    {
        public const string DataListName = "Vendor";
        public const string PurchaseOrderListName = "PurchaseOrder";
        public const string PurchaseOrderLineListName = "PurchaseOrderLine";
        public const string PurchaseOrderReceiptListName = "PurchaseOrderReceipt";
        public const string ProcurementRequestForQuoteListName = "ProcurementRequestForQuote";
        public const string ProcurementRequestForQuoteReceiptListName = "ProcurementRequestForQuoteReceipt";
    }
}
