/*
 * Pick status from released 0 to closed 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPickStatus
    {
        ps_Released = 0,
        ps_Picked = 1,
        ps_PartiallyPicked = 2,
        ps_PartiallyDelivered = 3,
        ps_Closed = 4,
    }
}
