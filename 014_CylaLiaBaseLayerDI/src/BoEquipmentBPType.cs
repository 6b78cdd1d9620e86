/*
 * Equipment partner side numbered from 1: sales, purchasing, both; 0 has no name.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoEquipmentBPType
    {
        et_Sales = 1,
        et_Purchasing = 2,
        et_SalesAndPurchasing = 3,
    }
}
