/*
 * String item IDs of matrices; Costs matches the matrix ID that ResourceCostingGuiTools toggles.
 */
namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    class ResourceCostingConstants
    {
      public const string Costs = "RctCstMtx";
      public const string OverheadCosts = "RctOvrMtx";

    }
}
