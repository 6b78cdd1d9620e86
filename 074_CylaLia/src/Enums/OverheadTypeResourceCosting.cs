/*
 * Resource-costing overhead types, with the same codes as the item-costing enum.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum OverheadTypeResourceCosting
    {
        Unknown = 1,

        Fixed = 2,

        Variable = 3
    }
}
