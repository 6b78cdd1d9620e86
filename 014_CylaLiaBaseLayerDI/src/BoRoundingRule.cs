    /*
     * Rounding direction: down (0, the default), up (1) or off (2).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRoundingRule
        {
            borrRoundDown = 0,
            borrRoundUp = 1,
            borrRoundOff = 2,
        }
    }
