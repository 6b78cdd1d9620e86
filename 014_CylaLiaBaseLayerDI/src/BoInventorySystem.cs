/*
 * Inventory system codes: moving average 0, standard 1, FIFO 2, SNB 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoInventorySystem
    {
        bis_MovingAverage = 0,
        bis_Standard = 1,
        bis_FIFO = 2,
        bis_SNB = 3,
    }
}
