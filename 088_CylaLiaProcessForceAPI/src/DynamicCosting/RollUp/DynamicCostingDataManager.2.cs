namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp
{
    internal partial class DynamicCostingDataManager
    {
    }
}
