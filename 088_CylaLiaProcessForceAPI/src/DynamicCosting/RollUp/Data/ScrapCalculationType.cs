/*
 * Scrap costing basis, with the same members and values as CoproductCalculationType.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public enum ScrapCalculationType
    {
        GoodRelatedValues = 0,
        OwnCostingValues = 1        
    }
}
