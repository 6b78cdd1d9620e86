    /*
     * Contract states approved, frozen, draft and terminated as 0 to 3; approved is the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSvcContractStatus
        {
            scs_Approved = 0,
            scs_Frozen = 1,
            scs_Draft = 2,
            scs_Terminated = 3,
        }
    }
