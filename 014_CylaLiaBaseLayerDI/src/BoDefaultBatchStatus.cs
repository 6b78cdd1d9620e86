/*
 * Default batch status: released 0, not accessible 1, locked 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDefaultBatchStatus
    {
        dbs_Released = 0,
        dbs_NotAccessible = 1,
        dbs_Locked = 2,
    }
}
