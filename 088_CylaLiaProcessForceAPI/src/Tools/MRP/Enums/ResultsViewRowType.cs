/*
 * Row kinds for an MRP results view, Item through Supply, plus None.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Enums
{
    public enum ResultsViewRowType
    {
        Item,
        Revision,
        Warehouse,
        Stock,
        Reserved,
        Demand,
        Supply,
        None
    }
}
