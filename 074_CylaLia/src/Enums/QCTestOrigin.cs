/*
 * Origins of a QC test, coded 1 to 19. CreatedManually and Other come first, then Auto-prefixed
 * members named after documents, orders, retests and complaints.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum QCTestOrigin
    {
        CreatedManually = 1,

        Other = 2,

        AutoGoodsReceiptPO = 3,

        AutoPurchaseOrder = 4,

        AutoAPInvoice = 5,

        AutoSalesOrder = 6,

        AutoDelivery = 7,

        AutoARInvoice = 8,

        /// <summary>
        /// Codes 9 to 12 are the manufacturing order variants.
        /// </summary>
        AutoManufacturingOrder = 9,

        AutoManufacturingOrderOperation = 10,

        AutoManufacturingOrderFinalGood = 11,

        AutoManufacturingOrderRawMaterial = 12,

        AutoBatchReTest = 13,

        AutoSerialReTest = 14,

        AutoGoodsReceipt = 15,

        AutoPickReceipt = 16,

        AutoInventoryTransfer = 17,

        AutoSalesReturn = 18,

        AutoComplaint = 19
    }
}
