    /*
     * Boolean-like flag where no is 0, so the default value means no.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoYesNoEnum
        {
            tNO = 0,
            tYES = 1,
        }
    }
