/*
 * Production order status: planned, released, closed, cancelled, 0 to 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoProductionOrderStatusEnum
    {
        boposPlanned = 0,
        boposReleased = 1,
        boposClosed = 2,
        boposCancelled = 3,
    }
}
