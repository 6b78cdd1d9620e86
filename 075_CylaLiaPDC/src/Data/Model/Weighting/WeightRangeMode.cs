/*
 * Three modes; Batch is value 0 and the default.
 */
namespace CylaLia.PDC.Data.Model.Weighting
{
    public enum WeightRangeMode
    {
        Batch, PlannedQty, RemainingQty
    }
}
