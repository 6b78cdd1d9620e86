/*
 * Two costing choices for coproduct and scrap, coded 1 and 2.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CoproductScrapCostType
    {
        Standard = 1,
        ByPercent = 2,
    }
}
