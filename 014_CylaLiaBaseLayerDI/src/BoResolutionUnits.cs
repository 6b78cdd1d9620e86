    /*
     * Resolution time unit, days (0, the default) or hours (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoResolutionUnits
        {
            rsu_Days = 0,
            rsu_Hours = 1,
        }
    }
