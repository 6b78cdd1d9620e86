/*
 * Overhead types Fixed 2 and Variable 3; no member has value 1.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum OverheadType
    {
        Fixed = 2,

        Variable = 3
    }
}
