/*
 * Kinds of costing transaction, with implicit values running from 0 for CostRollUp to 3 for
 * ResourceCostingRestore.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.Common
{
    public enum TransactionEngineType 
    {
        CostRollUp,
        CostRollOver,
        ItemCostingRestore,
        ResourceCostingRestore
    }
}
