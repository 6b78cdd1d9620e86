/*
 * Warehouse stock alert modes: warning only 0, block 1, no message 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAlertTypeforWHStockEnum
    {
        atfwhs_WarningOnly = 0,
        atfwhs_Block = 1,
        atfwhs_NoMessage = 2,
    }
}
