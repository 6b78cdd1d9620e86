/*
 * Choices for which bins take stock automatically on receipt, ranging from the default bin to
 * current and historical bins.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AutoAllocOnReceiptMethodEnum
    {
        aaormDefaultBin = 0,
        aaormLastBinReceivedItem = 1,
        aaormItemCurrentBins = 2,
        aaormItemCurrentAndHistoricalBins = 3,
    }
}
