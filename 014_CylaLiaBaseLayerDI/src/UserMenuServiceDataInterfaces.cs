/*
 * Selector for GetDataInterface with values 0 to 2, where umsdiUserMenuParams is 0.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum UserMenuServiceDataInterfaces
    {
        umsdiUserMenuParams,
        umsdiUserMenuItem,
        umsdiUserMenuItems
    }
}
