/*
 * No restriction is 0 and single batch is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BinRestrictionBatchEnum
    {
        brbNoRestrictions = 0,
        brbSingleBatch
    }
}
