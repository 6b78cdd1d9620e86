/*
 * Three steps, Bin, Batch and Qty, valued 0 to 2 in order.
 */
namespace CylaLia.PDC.Data.Model
{
    public enum BatchScanningModelState
    {
        Bin, Batch, Qty
    }
}
