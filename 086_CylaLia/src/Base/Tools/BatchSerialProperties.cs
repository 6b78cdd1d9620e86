namespace CylaLia.Base.Tools
{
    /// <summary>Column names of the batch and serial lists that ItemQuantityTools reads.</summary>
    public static class BatchSerialProperties
    {
        public const string ItemCode = "ItemCode";
        public const string BatchNumber = "DistNumber";
        public const string AllocQty = "AllocQty";
    }
}
