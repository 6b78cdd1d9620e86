/*
 * Transaction kinds for the semaphore manager, valued 0 to 4 in order.
 */
namespace CylaLia.Tools.SemaphorManager
{
    public enum SemaphorTransactionEnum
    {
        InventoryTransferRequest = 0,
        DraftGoodsReceiptPO,
        DraftDelivery,
        SUPickAndPack,
        SUPickAndPackFromSalesOrder,
    }
}
