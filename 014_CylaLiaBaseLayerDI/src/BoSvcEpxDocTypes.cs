    /*
     * Document kinds as explicit, sparse integers from 13 up to 540000006.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSvcEpxDocTypes
        {
            edt_Invoice = 13,
            edt_CreditMemo = 14,
            edt_Delivery = 15,
            edt_Return = 16,
            edt_Order = 17,
            edt_AP_Invoice = 18,
            edt_AP_CreditMemo = 19,
            edt_GoodsReceipt = 20,
            edt_GoodsReturn = 21,
            edt_PurchaseOrder = 22,
            edt_Quotation = 23,
            edt_StockTransfer = 67,
            edt_AP_CorrectionInvoice = 163,
            edt_AR_CorrectionInvoice = 165,
            /// <summary>
            /// This value still fits the default int underlying type, whose maximum is 2147483647.
            /// </summary>
            edt_PurchaseQuotation = 540000006,
        }
    }
