/*
 * Transaction type filter values, numbered implicitly 0 to 33 in declared order, with
 * ttAllTransactions as 0. No member has an explicit value, so inserting or reordering a member
 * shifts every later number; for example, ttInternalReconciliation is 33 only while all 33 members
 * above it stay in place.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TransTypesEnum
    {
        ttAllTransactions,

        ttOpeningBalance,
        ttClosingBalance,

        ttARInvoice,
        ttARCredItnote,

        ttDelivery,
        ttReturn,

        ttAPInvoice,
        ttAPCreditNote,

        ttPurchaseDeliveryNote,
        ttPurchaseReturn,

        ttReceipt,
        ttDeposit,

        ttJournalEntry,
        ttVendorPayment,
        ttChequesForPayment,

        ttStockList,
        ttGeneralReceiptToStock,
        ttGeneralReleaseFromStock,
        ttTransferBetweenWarehouses,
        ttWorkInstructions,
        ttLandedCosts,
        ttDeferredDeposit,
        ttCorrectionInvoice,
        ttInventoryValuation,

        ttAPCorrectionInvoice,
        ttAPCorrectionInvoiceReversal,

        ttARCorrectionInvoice,
        ttARCorrectionInvoiceReversal,
        ttBoETransaction,
        ttProductionOrder,
        ttDownPayment,
        ttPurchaseDownPayment,
        ttInternalReconciliation
    };
}
