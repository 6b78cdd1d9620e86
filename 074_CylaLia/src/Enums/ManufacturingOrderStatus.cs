/*
 * Manufacturing order states coded 1 to 8. Created is 7 and NotSet is 8, not 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ManufacturingOrderStatus
    {
        NotScheduled = 1,
        Scheduled = 2,
        Released = 3,
        Started = 4,
        Finished = 5,
        Closed = 6,
        Created = 7,
        NotSet = 8
    }
}
