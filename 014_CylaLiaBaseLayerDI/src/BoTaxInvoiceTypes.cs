    /*
     * Tax invoice source kinds numbered 0 to 6, from invoice through alteration correction
     * invoice, with invoice as the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTaxInvoiceTypes
        {
            botit_Invoice = 0,
            botit_Payment = 1,
            botit_JournalEntry = 2,
            botit_CorrectionInvoice = 3,
            botit_DownPayment = 4,
            botit_AlterationInvoice = 5,
            botit_AlterationCorrectionInvoice = 6,
        }
    }
