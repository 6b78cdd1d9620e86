    /*
     * Four states open, close, paid and delivered, numbered 0 to 3.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoStatus
        {
            bost_Open = 0,
            bost_Close = 1,
            bost_Paid = 2,
            bost_Delivered = 3,
        }
    }
