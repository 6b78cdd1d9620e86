/*
 * Query comparison: equal 0, not equal 1, like 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoQueryConditions
    {
        bqc_Equal = 0,
        bqc_NotEqual = 1,
        bqc_Like = 2,
    }
}
