/*
 * Item-costing overhead types coded 1 to 3, which add Unknown at 1.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum OverheadTypeItemCosting
    {
        Unknown = 1,

        Fixed = 2,

        Variable = 3
    }
}
