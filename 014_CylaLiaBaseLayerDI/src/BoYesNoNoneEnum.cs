    /*
     * Tri-state flag. boNONE is 2, so the default 0 means no, not none.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoYesNoNoneEnum
        {
            boNO = 0,
            boYES = 1,
            boNONE = 2,
        }
    }
