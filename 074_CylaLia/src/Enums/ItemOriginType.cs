/*
 * Item origin kinds coded 1 to 3; 0 is not a member.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ItemOriginType
    {
        BOM = 1,
        Phantom = 2,
        PhantomBom = 3
    }
}
