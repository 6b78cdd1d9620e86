/*
 * Meter reading states coded 1 to 5, from Started to Canceled.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MeterReadingStatus
    {
        Started = 1,

        Calculated = 2,

        Propagated = 3,

        Closed = 4,

        Canceled = 5
    }
}
