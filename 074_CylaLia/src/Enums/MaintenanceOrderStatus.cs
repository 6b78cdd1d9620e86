/*
 * Maintenance order states coded 0 to 9. NotSet is 0, so an uninitialised status reads as NotSet.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MaintenanceOrderStatus
    {
        NotSet = 0,
        WorkRequest = 1,
        NotScheduled = 2,
        Scheduled = 3,
        Released = 4,
        Started = 5,
        OnHold = 6,
        Finished = 7,
        Closed = 8,
        Cancelled = 9
    }
}
