    /*
     * VAT status exempted (0, the default), liable (1) or vEC (2).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoVatStatus
        {
            vExempted = 0,
            vLiable = 1,
            vEC = 2,
        }
    }
