    /*
     * Call priorities low, medium and high as 0 to 2, rising with the value.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSvcCallPriorities
        {
            scp_Low = 0,
            scp_Medium = 1,
            scp_High = 2,
        }
    }
