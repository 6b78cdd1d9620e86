    /*
     * Transaction outcome, complete (0, the default) or reject (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTransactionTypeEnum
        {
            botrntComplete = 0,
            botrntReject = 1,
        }
    }
