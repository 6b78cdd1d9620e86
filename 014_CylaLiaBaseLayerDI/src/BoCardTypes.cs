/*
 * Card type codes: customer 0, supplier 1, and cLid at 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCardTypes
    {
        cCustomer = 0,
        cSupplier = 1,
        cLid = 2,
    }
}
