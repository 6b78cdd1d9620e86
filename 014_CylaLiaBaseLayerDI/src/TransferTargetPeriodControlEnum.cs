/*
 * Holds one member, ttpcProRataTemporis, with implicit value 0, which is also this enum's default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TransferTargetPeriodControlEnum
    {
        ttpcProRataTemporis
    }
}
