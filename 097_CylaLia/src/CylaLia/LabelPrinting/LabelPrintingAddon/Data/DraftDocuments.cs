/*
 * Keeps a fixed set of string type codes and answers whether a given code belongs to it. The codes
 * are private constants. getDraftDocumentListTypesEx builds a fresh list from them on every call,
 * and haveDocumentDraft searches that list. Nothing is cached or shared, so a caller that changes
 * the returned list does not affect later calls.
 */
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Data
{
    internal class DraftDocuments
    {
        /// <summary>
        /// Codes are strings and matching is exact string equality, so "143" matches but "0143" or
        /// " 143" does not.
        /// </summary>
        private const string TYPEEX_GoodsReceiptPO = "143";
        private const string TYPEEX_PurchaseRequest = "1470000200";
        private const string TYPEEX_PurchaseQuotation = "540000988";
        private const string TYPEEX_PurchaseOrder = "142";
        private const string TYPEEX_GoodsReturn = "182";
        private const string TYPEEX_APDownPaymentRequest = "65309";
        private const string TYPEEX_APDownPaymentInvoice = "65301";
        private const string TYPEEX_APInvoice = "141";
        private const string TYPEEX_APCorrectionInvoice = "70002";
        private const string TYPEEX_APCorrectionInvoiceReversal = "70011";
        private const string TYPEEX_APCreditNote = "181";
        private const string TYPEEX_APReserveInvoice = "60092";
        private const string TYPEEX_SalesQuotation = "149";
        private const string TYPEEX_HarmonogramWysylek = "139";
        private const string TYPEEX_Delivery = "140";
        private const string TYPEEX_Return = "180";
        private const string TYPEEX_ARDownPaymentRequest = "65308";
        private const string TYPEEX_ARDownPaymentInvoice = "65300";
        private const string TYPEEX_ARInvoice = "133";
        private const string TYPEEX_ARCorrectionInvoice = "70008";
        private const string TYPEEX_ARCorrectionInvoiceReversal = "70012";
        private const string TYPEEX_ARCreditNote = "179";
        private const string TYPEEX_ARReserveInvoice = "60091";

        /// <summary>
        /// Returns true only when typeEx equals one of the listed codes. A null typeEx gives false,
        /// because no listed code is null.
        /// </summary>
        public static bool haveDocumentDraft(string typeEx)
        {
            // Find returns the matching element, or null when nothing matches. The null test is
            // sound only because no entry is null. For example, "142" finds "142" and gives true,
            // while "999" finds null and gives false.
            return getDraftDocumentListTypesEx().Find(item => item == typeEx) != null;
        }

        /// <summary>
        /// Builds a new list of 23 codes on each call. Their order is as written and has no effect
        /// on haveDocumentDraft.
        /// </summary>
        public static List<string> getDraftDocumentListTypesEx()
        {
            return new List<string>() { TYPEEX_GoodsReceiptPO,
                                                    TYPEEX_PurchaseRequest,
                                                    TYPEEX_PurchaseQuotation,
                                                    TYPEEX_PurchaseOrder,
                                                    TYPEEX_GoodsReturn,
                                                    TYPEEX_APDownPaymentRequest,
                                                    TYPEEX_APDownPaymentInvoice,
                                                    TYPEEX_APInvoice,
                                                    TYPEEX_APCorrectionInvoice,
                                                    TYPEEX_APCorrectionInvoiceReversal,
                                                    TYPEEX_APCreditNote,
                                                    TYPEEX_APReserveInvoice,
                                                    TYPEEX_SalesQuotation,
                                                    TYPEEX_HarmonogramWysylek,
                                                    TYPEEX_Delivery,
                                                    TYPEEX_Return,
                                                    TYPEEX_ARDownPaymentRequest,
                                                    TYPEEX_ARDownPaymentInvoice,
                                                    TYPEEX_ARInvoice,
                                                    TYPEEX_ARCorrectionInvoice,
                                                    TYPEEX_ARCorrectionInvoiceReversal,
                                                    TYPEEX_ARCreditNote,
                                                    TYPEEX_ARReserveInvoice};
        }
    }
}
