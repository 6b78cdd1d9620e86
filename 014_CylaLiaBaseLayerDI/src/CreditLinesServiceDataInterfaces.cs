/*
 * Selector for CreditLinesService.GetDataInterface, with two values from zero.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CreditLinesServiceDataInterfaces
    {
        clsCreditLinesParams = 0,
        clsCreditLineParams = 1,
    }
}
