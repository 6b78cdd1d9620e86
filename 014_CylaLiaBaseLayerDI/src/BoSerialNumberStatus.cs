    /*
     * Serial number states numbered 0 to 4, with active as the default 0.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSerialNumberStatus
        {
            sns_Active = 0,
            sns_Returned = 1,
            sns_Terminated = 2,
            sns_Loaned = 3,
            sns_InLab = 4,
        }
    }
