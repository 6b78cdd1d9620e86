    /*
     * Two option values, bou_FullReadNone (0) and bou_FullNone (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoUPTOptions
        {
            bou_FullReadNone = 0,
            bou_FullNone = 1,
        }
    }
