    /*
     * Two-valued direction flag, in (0) or out (1); in is the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRecCommParamTypes
        {
            rcpt_In = 0,
            rcpt_Out = 1,
        }
    }
