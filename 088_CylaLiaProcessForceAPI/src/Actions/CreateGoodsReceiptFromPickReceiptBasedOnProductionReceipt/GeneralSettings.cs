namespace CylaLia.ProcessForce.API.Configuration
{
    /// <summary>
    /// Switches of the production postings that are set for the whole process rather than per
    /// company.
    /// </summary>
    public static class GeneralSettings
    {
        /// <summary>
        /// When set, backflushed component, scrap and co-product lines of a receipt from production
        /// take their distribution rules from the manufacturing order header and their project from
        /// the pick line; otherwise (the default) each line takes them from its own order row.
        /// </summary>
        public static bool BackflushDistributionRulesFromHeader { get; set; }

        /// <summary>
        /// MRP: purchase requests, quotations and orders made from order recommendations are consolidated per partner.
        /// </summary>
        public static bool MrpConsolidatePurchaseReqQuotOrdr { get; set; }

        /// <summary>
        /// MRP: manufacturing orders made from order recommendations are consolidated per item.
        /// </summary>
        public static bool MrpConsolidateManufacturingOrders { get; set; }

        /// <summary>
        /// MRP: inventory transfer requests made from order recommendations are consolidated per warehouse pair.
        /// </summary>
        public static bool MrpConsolidateInventoryTransferRequest { get; set; }
    }
}
