/*
 * Budget blocking levels: annual alert 0, monthly alert 1, block 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBlockBudget
    {
        bb_OnlyAnnualAlert = 0,
        bb_MonthlyAlertOnly = 1,
        bb_Block = 2,
    }
}
