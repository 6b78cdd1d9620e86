/*
 * Whether automatic posting covers interest, fees, both, or nothing; zero means nothing.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AutomaticPostingEnum
    {
        apNo = 0,
        apInterestAndFee = 1,
        apInterestOnly = 2,
        apFeeOnly = 3,
    }
}
