/*
 * Resource time cost kinds 0 to 3, plus Unknown as 4; StaticLineType holds the same four kinds at
 * 8 to 11.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    public enum ResourceCostType
    {
        QueueTime           = 0,
        SetupTime           = 1,
        RunTime             = 2,
        StockTime           = 3,
        Unknown             = 4
    }
}
