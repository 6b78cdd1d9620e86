/*
 * Card type codes start at 0, so cCustomer is the default value.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CardType
    {
        cCustomer = 0,
        cSupplier = 1,
        cLid = 2
    }
}
