/*
 * Maps each linkable object kind to a fixed integer. The values mix implicit numbering with
 * decimal and hexadecimal literals, so member order matters wherever no explicit value is given.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum UDFLinkedSystemObjectTypesEnum
    {
        ulNone,
        ulChartOfAccounts,
        ulBusinessPartners,
        ulBanks,
        ulItems,
        /// <summary>
        /// The explicit 12 restarts the count: ulInvoices is 13, and the run ends with
        /// ulDepositsService at 25. Before this, ulNone through ulItems are 0 to 4.
        /// </summary>
        ulUsers = 12,
        ulInvoices,
        ulCreditNotes,
        ulDeliveryNotes,
        ulReturns,
        ulOrders,
        ulPurchaseInvoices,
        ulPurchaseCreditNotes,
        ulPurchaseDeliveryNotes,
        ulPurchaseReturns,
        ulPurchaseOrders,
        ulQuotations,
        ulIncomingPayments,
        ulDepositsService,
        ulJournalEntries = 30,
        ulContacts = 33,
        ulVendorPayments = 46,
        ulChecksforPayment = 0x39,
        /// <summary>
        /// 0x3b is 59, so ulInventoryGenExit's explicit 60 is the next integer; the hex literals
        /// are plain integers just like the decimal ones.
        /// </summary>
        ulInventoryGenEntry = 0x3b,
        ulInventoryGenExit = 60,
        ulWarehouses = 0x40,
        ulProductTrees = 0x42,
        ulStockTransfer = 0x43,
        ulSalesOpportunities = 0x61,
        ulDrafts = 0x70,
        ulMaterialRevaluation = 0xa2,
        ulEmployeesInfo = 0xab,
        ulCustomerEquipmentCards = 0xb0,
        ulServiceContracts = 190,
        ulServiceCalls = 0xbf,
        ulProductionOrders = 0xca,
        ulProjectManagementService = 234000021,
        ulReturnRequest = 234000031,
        ulGoodsReturnRequest = 234000032,
        ulInventoryTransferRequest = 0x4a817c81,
        ulBlanketAgreementsService = 0x4a817c99
    }
}
