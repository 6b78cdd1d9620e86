/*
 * Plain enum of recorded time kinds: queue, stock, run and setup, numbered 1 to 4.
 */
namespace CylaLia.ProcessForce.API.Enumerators
{
    public enum RecordingTimeType
    {
        QueueTime = 1,
        StockTime = 2,
        RunTime = 3,
        SetupTime = 4
    }
}
