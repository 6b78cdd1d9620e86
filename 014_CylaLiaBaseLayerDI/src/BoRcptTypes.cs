    /*
     * Three party kinds numbered 0 to 2, with rCustomer as the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRcptTypes
        {
            rCustomer = 0,
            rAccount = 1,
            rSupplier = 2,
        }
    }
