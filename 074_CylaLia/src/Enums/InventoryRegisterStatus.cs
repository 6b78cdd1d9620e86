/*
 * Inventory register states: Open 1, Close 2 and ManualClose 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum InventoryRegisterStatus
    {
        Open = 1,
        Close = 2,
        ManualClose = 3
    }
}
