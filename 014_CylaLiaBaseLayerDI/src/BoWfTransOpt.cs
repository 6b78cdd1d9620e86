    /*
     * Transaction option, commit (0, the default) or roll back (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoWfTransOpt
        {
            wf_Commit = 0,
            wf_RollBack = 1,
        }
    }
