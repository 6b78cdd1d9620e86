/*
 * Due month anchors: month end 0, half month 1, month start 2, none 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoClosingDateProcedureDueMonthEnum
    {
        bocpddm_MonthEnd = 0,
        bocpddm_HalfMonth = 1,
        bocpddm_MonthStart = 2,
        bocpddm_None = 3,
    }
}
