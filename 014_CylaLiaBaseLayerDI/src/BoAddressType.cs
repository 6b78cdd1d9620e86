/*
 * Two address kinds: ship-to is 0 and bill-to is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAddressType
    {
        bo_ShipTo = 0,
        bo_BillTo = 1,
    }
}
