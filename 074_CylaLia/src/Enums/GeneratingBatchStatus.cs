/*
 * Four batch generation steps, coded 1 to 4 in declared order.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum GeneratingBatchStatus
    {
        IsCreated = 1,
        IsChangedToScheduled = 2,
        IsChangedToReleased = 3,
        IsChangedToStarted = 4
    }
}
