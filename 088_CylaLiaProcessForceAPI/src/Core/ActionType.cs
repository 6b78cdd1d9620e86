/*
 * Lists ten kinds of action, mostly creating one document from another, such as goods issues from
 * pick orders. With no explicit values they number 0 to 9 in order.
 */
namespace CylaLia.ProcessForce.API.Core
{
    public enum ActionType
    {
        CopyFromDocument,
        CreatePickOrderForProductionIssue,
        CreateGoodsIssueFromPickOrderBasedOnProductionIssue,
        CreatePickReceiptForProductionReceipt,
        CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt,
        CreateDeliveryNoteFromPickOrder,
        CreateAdjustment,
        CreateSubContractingProcurmentDocuments,
        CreatePickOrderForMaintenanceIssue,
        CreateGoodsIssueFromPickOrderBasedOnMaintenanceIssue,
    }
}
