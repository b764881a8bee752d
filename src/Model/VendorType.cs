namespace LANBEREX.VendorContext.Core.Model
{
    /// <summary>
    /// Vendor classification: Inventory, Production or Both.
    /// </summary>
    public enum VendorType
    {
        /// <summary>
        /// Both is a separate value, not a flag combination; Inventory | Production equals 1, not
        /// 2.
        /// </summary>
        Inventory = 0,
        Production = 1,
        Both = 2
    }
}
