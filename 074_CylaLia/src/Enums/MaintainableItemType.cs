/*
 * Maintainable item kinds coded 1 to 5, with NotSelected at 5 rather than 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MaintainableItemType
    {
        Location = 1,
        System = 2,
        Position = 3,
        Asset = 4,
        NotSelected = 5
    }
}
