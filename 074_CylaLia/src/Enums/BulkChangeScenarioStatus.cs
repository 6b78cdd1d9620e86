/*
 * Bulk-change scenario states, numbered 1 to 5 in declared order.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum BulkChangeScenarioStatus
    {
        NotPrepared = 1,
        Preparing = 2,
        Prepared = 3,
        Executing = 4,
        Executed = 5,
    }
}
