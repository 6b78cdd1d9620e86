/*
 * Commission trade types, with ct_Empty at zero as the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CommissionTradeTypeEnum
    {
        ct_Empty = 0,

        ct_SalesAgent = 1,

        ct_PurchaseAgent = 2,

        ct_Consignor = 3,
    }
}
