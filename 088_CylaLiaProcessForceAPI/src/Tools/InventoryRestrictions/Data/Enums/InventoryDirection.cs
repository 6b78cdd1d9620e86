/*
 * Movement direction with three values; None is 0 and so the default.
 */
namespace CylaLia.ProcessForce.API.Tools.InventoryRestrictions.Data.Enums
{
    public enum InventoryDirection
    {
        None,

        Input,

        OutPut
    }
}
