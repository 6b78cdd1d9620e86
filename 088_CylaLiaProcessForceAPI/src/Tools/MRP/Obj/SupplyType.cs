/*
 * Enum of MRP supply types, with Reservation 0, Stock 1 and None 2.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Obj
{
    public enum SupplyType
    {
        Reservation,
        Stock,
        None
    }
}
