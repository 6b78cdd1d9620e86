/*
 * Single or multiple counters, with ctSingleCounter as the zero default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CountingTypeEnum
    {
        ctSingleCounter = 0,

        ctMultipleCounters = 1,
    }
}
