/*
 * Component warehouse source: BOM 0 or parent 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoMRPComponentWarehouse
    {
        bomcw_BOM = 0,
        bomcw_Parent = 1,
    }
}
