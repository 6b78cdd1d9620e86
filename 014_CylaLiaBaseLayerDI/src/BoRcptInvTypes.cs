    /*
     * Enumerates transaction kinds as explicit integers. The values are sparse, running from 13 to
     * 204 with gaps, so casting any int to this type still compiles and runs even when no member
     * matches.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRcptInvTypes
        {
            it_Invoice = 13,
            it_CredItnote = 14,
            it_TaxInvoice = 15,
            it_Return = 16,
            it_PurchaseInvoice = 18,
            it_PurchaseCreditNote = 19,
            it_PurchaseDeliveryNote = 20,
            it_PurchaseReturn = 21,
            it_Receipt = 24,
            it_Deposit = 25,
            it_JournalEntry = 30,
            it_PaymentAdvice = 46,
            it_ChequesForPayment = 57,
            it_StockReconciliations = 58,
            it_GeneralReceiptToStock = 59,
            it_GeneralReleaseFromStock = 60,
            it_TransferBetweenWarehouses = 67,
            it_WorkInstructions = 68,
            it_DeferredDeposit = 76,
            it_CorrectionInvoice = 132,
            it_APCorrectionInvoice = 163,
            it_ARCorrectionInvoice = 165,
            it_DownPayment = 203,
            it_PurchaseDownPayment = 204,
            /// <summary>
            /// Three negative members close the list. default(BoRcptInvTypes) is 0, which matches
            /// no member.
            /// </summary>
            it_ClosingBalance = -3,
            it_OpeningBalance = -2,
            it_AllTransactions = -1,
        }
    }
