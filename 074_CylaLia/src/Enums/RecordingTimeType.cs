/*
 * Four recorded time kinds coded 1 to 4, with QueueTime first.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum RecordingTimeType
    {
        QueueTime = 1,
        StockTime = 2,
        RunTime = 3,
        SetupTime = 4,
    }
}
