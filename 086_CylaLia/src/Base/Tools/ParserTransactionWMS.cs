using System;
using CylaLia.BaseLayer.DI;
using CylaLia.Tools.Documents;

namespace CylaLia.Base.Tools
{
    /// <summary>
    /// The SAP document (object type) that a WMS transaction posts; a transaction that posts no SAP document throws.
    /// </summary>
    public static class ParserTransactionWMS
    {
        public static BoObjectTypes ToSAPTransaction(TransactionWMS transactionWMS)
        {
            // Several enum names stand for the same transaction. A new TransactionWMS member must
            // be added to exactly one group here, or this method throws for it at runtime.
            switch (transactionWMS)
            {
                case TransactionWMS.GRPO:
                case TransactionWMS.GoodsReceiptPO:
                case TransactionWMS.GRPOSU:
                case TransactionWMS.GoodsReceiptPOSU:
                case TransactionWMS.GRPODocument:
                case TransactionWMS.GRPODocument_SU:
                case TransactionWMS.GRPODocument_SU_WIZARD:
                case TransactionWMS.GRPOWithInspection:
                case TransactionWMS.PurchaseDelivery:
                    return BoObjectTypes.oPurchaseDeliveryNotes;
                case TransactionWMS.Delivery:
                case TransactionWMS.DeliverySU:
                case TransactionWMS.Delivery_SU:
                case TransactionWMS.SUDelivery:
                case TransactionWMS.Deliveries:
                case TransactionWMS.OutgoingDelivery:
                    return BoObjectTypes.oDeliveryNotes;
                case TransactionWMS.InventoryTransfer:
                case TransactionWMS.StockTransfer:
                case TransactionWMS.Transfer:
                case TransactionWMS.WarehouseTransfer:
                    return BoObjectTypes.oStockTransfer;
                case TransactionWMS.InventoryTransferRequest:
                // The Mor and MOR spellings are separate enum members because C# names are
                // case-sensitive, so each needs its own case.
                case TransactionWMS.InventoryTransferRequestFromMor:
                case TransactionWMS.InventoryTransferRequestFromMOR:
                case TransactionWMS.InventoryTransferRequestPF:
                case TransactionWMS.InventoryTransferRequestFromSO:
                    return BoObjectTypes.oInventoryTransferRequest;
                // Issue for production maps to a plain goods issue, and the production receipts
                // below map to a goods entry, not to a production order type.
                case TransactionWMS.GoodsIssue:
                case TransactionWMS.InventoryExit:
                case TransactionWMS.SAPIssueForProduction:
                case TransactionWMS.SAP_IssueForProduction:
                case TransactionWMS.IssueForProduction:
                    return BoObjectTypes.oInventoryGenExit;
                case TransactionWMS.GoodsReceipt:
                case TransactionWMS.wmsGoodsReceipt:
                case TransactionWMS.InventoryEntry:
                case TransactionWMS.SAPReceiptFromProduction:
                case TransactionWMS.ReceiptFromProduction:
                case TransactionWMS.SAP_ReceiptForProduction:
                case TransactionWMS.tWMSSAPReceiptFromProduction:
                    return BoObjectTypes.oInventoryGenEntry;
                case TransactionWMS.Return:
                case TransactionWMS.ARReturn:
                    return BoObjectTypes.oReturns;
                case TransactionWMS.ReturnPO:
                case TransactionWMS.GoodsReturnPO:
                case TransactionWMS.GoodsReturn:
                case TransactionWMS.PurchaseRetuns:
                    return BoObjectTypes.oPurchaseReturns;
                // Every draft maps to oDrafts, so this method cannot tell which document the draft
                // stands for.
                case TransactionWMS.Draft:
                    return BoObjectTypes.oDrafts;
                case TransactionWMS.PickList:
                case TransactionWMS.PickAndPack:
                case TransactionWMS.PickAndPack_Pick:
                    return BoObjectTypes.oPickLists;
            }
            // Reached by every value no case lists, including integers cast to the enum that match
            // no defined name.
            throw new NotSupportedException($"Transaction {transactionWMS} posts no SAP document");
        }
    }
}
