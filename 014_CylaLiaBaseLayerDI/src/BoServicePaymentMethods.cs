    /*
     * Service payment method choices numbered 0 to 2, with other last.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoServicePaymentMethods
        {
            spmAcreditedToBankAccount = 0,
            spmBankTransfer = 1,
            spmOther = 2,
        }
    }
