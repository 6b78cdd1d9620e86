    /*
     * Service supply method, immediate (0, the default) or ssmToMoreResumptions (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoServiceSupplyMethods
        {
            ssmImmediate = 0,
            ssmToMoreResumptions = 1,
        }
    }
