/*
 * Effective and Physical meter kinds, coded 1 and 2.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum Meter
    {
        Effective = 1,

        Physical = 2
    }
}
