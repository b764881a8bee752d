namespace LANBEREX.VendorContext.Core.Model.PurchaseOrders
{
    /// <summary>
    /// Persists an uploaded receipt invoice file to durable storage and returns a
    /// durable reference to it.
    /// </summary>
    public interface IPurchaseOrderReceiptAttachmentFileStorage
    {
        /// <summary>
        /// Stores the file for <paramref name="receiptID"/>, returning a reference to it.
        /// </summary>
        /// <param name="receiptID">The id of the receipt this attachment belongs to.</param>
        /// <param name="fileName">The supplied file name.</param>
        /// <param name="fileBytes">The raw invoice bytes.</param>
        /// <param name="cancellationToken">Standard cancellation.</param>
        /// <returns>The durable reference to the stored file.</returns>
        Task<Uri> StoreFile(Guid receiptID, string fileName, byte[] fileBytes, CancellationToken cancellationToken = default);
    }
}
