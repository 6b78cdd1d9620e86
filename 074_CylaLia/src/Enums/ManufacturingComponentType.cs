/*
 * Component kinds coded 1 to 4: item, coproduct, scrap and phantom.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ManufacturingComponentType
    {
        Item = 1,
        Cooproduct = 2,
        Scrap = 3,
        Phantom = 4,
    }
}
