/*
 * Production order origin: manual 0, MRP 1, sales order 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoProductionOrderOriginEnum
    {
        bopooManual = 0,
        bopooMRP = 1,
        bopooSalesOrder = 2,
    }
}
