    /*
     * Object kinds master data (1) and document (3). Neither 0 nor 2 is a member.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoUDOObjType
        {
            boud_MasterData = 1,
            boud_Document = 3,
        }
    }
