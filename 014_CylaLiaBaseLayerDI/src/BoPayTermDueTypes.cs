/*
 * Same four anchors and values as BoClosingDateProcedureDueMonthEnum.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPayTermDueTypes
    {
        pdt_MonthEnd = 0,
        pdt_HalfMonth = 1,
        pdt_MonthStart = 2,
        pdt_None = 3,
    }
}
