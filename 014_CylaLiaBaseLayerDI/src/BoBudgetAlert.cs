/*
 * Budget alert period: annual is 0, monthly is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBudgetAlert
    {
        ba_AnnualAlert = 0,
        ba_MonthlyAlert = 1,
    }
}
