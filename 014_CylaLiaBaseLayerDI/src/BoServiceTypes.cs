    /*
     * Service type, regular (0, the default) or warranty (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoServiceTypes
        {
            bst_Regular = 0,
            bst_Warranty = 1,
        }
    }
