/*
 * Co-product costing basis, with the same members and values as ScrapCalculationType.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public enum CoproductCalculationType
    {
        GoodRelatedValues = 0,
        OwnCostingValues = 1        
    }
}
