/*
 * Warehouse update kind, from no update 0 to stock 4.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDocWhsUpdateTypes
    {
        dwh_No = 0,
        dwh_OrdersFromVendors = 1,
        dwh_CustomerOrders = 2,
        dwh_Consignment = 3,
        dwh_Stock = 4,
    }
}
