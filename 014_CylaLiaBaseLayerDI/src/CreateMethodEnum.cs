/*
 * Manual or automatic creation, with cmManual at zero as the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CreateMethodEnum
    {
        cmManual = 0,

        cmAutomatic = 1,
    }
}
