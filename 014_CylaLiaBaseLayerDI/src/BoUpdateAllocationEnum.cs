    /*
     * Allocation update mode: manual (0), calculated (1) or run calculation (2).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoUpdateAllocationEnum
        {
            bouaManual = 0,
            bouaCalculated = 1,
            bouaRunCalculation = 2,
        }
    }
