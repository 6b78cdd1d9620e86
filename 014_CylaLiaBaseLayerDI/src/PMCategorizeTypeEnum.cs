/*
 * Five int-backed categories with explicit values; pm_cat_Ignore is 0, so it is also what an unset
 * field of this type holds.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PMCategorizeTypeEnum : int
    {
        
        pm_cat_Ignore = 0,
        
        pm_cat_OpenAmountAP = 1,
        
        pm_cat_OpenAmountAR = 2,
        
        pm_cat_InvoicedAP = 3,
        
        pm_cat_InvoicedAR = 4,
    }
}
