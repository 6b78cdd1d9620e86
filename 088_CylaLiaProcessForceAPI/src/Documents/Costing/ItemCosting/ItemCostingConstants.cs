/*
 * Holds the table names used by item costing as constants, so every reference to a table uses the
 * same string.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ItemCosting
{
    /// <summary>
    /// Internal, so these names are visible only within this assembly.
    /// </summary>
    internal class ItemCostingConstants
    {
        #region TableNames

        public const string CostingDetails = "CstDtsMtx";
        public const string Coproducts = "CoprodMtx";
        public const string Scrap = "ScrapMtx";
        public const string RolledCostPrecision = "RldCPrMtx";
        public const string OverheadCosts = "OvrCstMtx";
        public const string CostedBomLines = "CT_PF_ITC7";

        #endregion
    }
}
