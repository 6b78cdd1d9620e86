    /*
     * Clock format, 24-hour (0, the default) or 12-hour (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTimeTemplate
        {
            tt_24H = 0,
            tt_12H = 1,
        }
    }
