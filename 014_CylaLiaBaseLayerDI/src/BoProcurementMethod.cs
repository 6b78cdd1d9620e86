/*
 * Procurement method: buy 0 or make 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoProcurementMethod
    {
        bom_Buy = 0,
        bom_Make = 1,
    }
}
