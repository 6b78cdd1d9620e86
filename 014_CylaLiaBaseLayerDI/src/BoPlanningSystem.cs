/*
 * Planning system: MRP 0 or none 1, so the zero default is MRP.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPlanningSystem
    {
        bop_MRP = 0,
        bop_None = 1,
    }
}
