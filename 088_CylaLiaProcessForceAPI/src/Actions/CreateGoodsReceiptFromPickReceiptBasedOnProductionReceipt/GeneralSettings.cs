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
    }
}
