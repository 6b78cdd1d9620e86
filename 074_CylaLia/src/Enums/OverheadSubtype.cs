/*
 * Seven overhead subtypes coded 1 to 7, with Unknown at 1 rather than 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum OverheadSubtype
    {
        Unknown = 1,

        Fixed = 2,

        FixedOther = 3,

        Variable = 4,

        VariableOther = 5,

        FixedPercentage = 6,

        VariablePercentage = 7
    }
}
