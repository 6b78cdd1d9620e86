    /*
     * User group state, regular (0, the default) or deleted (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoUserGroup
        {
            ug_Regular = 0,
            ug_Deleted = 1,
        }
    }
