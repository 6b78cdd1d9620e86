/*
 * Eight automatic issue rules, 0 to 7: single choice, bin or sort code order, quantity order, bin
 * FIFO or LIFO, single bin preferred.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocWhsAutoIssueMethod
    {
        aimSingleChoiceOnly = 0,
        aimBinCodeOrder = 1,
        aimAlternativeSortCodeOrder = 2,
        aimQtyDescendingOrder = 3,
        aimQtyAscendingOrder = 4,
        aimBinFIFO = 5,
        aimBinLIFO = 6,
        aimSingleBinPreferred = 7,
    }
}
