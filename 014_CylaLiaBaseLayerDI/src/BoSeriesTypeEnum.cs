    /*
     * Series kinds document, business partner, item and resource, numbered 0 to 3.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSeriesTypeEnum
        {
            stDocument = 0,
            stBusinessPartner = 1,
            stItem = 2,
            stResource = 3,
        }
    }
