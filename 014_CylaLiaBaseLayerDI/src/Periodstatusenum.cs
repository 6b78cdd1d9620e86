/*
 * Four period lock states, numbered 0 to 3; reordering changes values.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PeriodStatusEnum
    {
        ltUnlocked,
        ltUnlockedExceptSales,
        ltPeriodClosing,
        ltLocked
    }
}
