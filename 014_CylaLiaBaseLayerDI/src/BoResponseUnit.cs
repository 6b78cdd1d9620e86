    /*
     * Response time unit with hour as 0 and day as 1, the reverse order of BoResolutionUnits.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoResponseUnit
        {
            boru_Hour = 0,
            boru_Day = 1,
        }
    }
