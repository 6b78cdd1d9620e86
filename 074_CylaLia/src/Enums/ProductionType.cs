/*
 * Internal or External production, coded 1 and 2.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ProductionType
    {
        Internal = 1,
        External = 2,
    }
}
