    /*
     * Two states, open (0, the default) or closed (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSoStatus
        {
            so_Open = 0,
            so_Closed = 1,
        }
    }
