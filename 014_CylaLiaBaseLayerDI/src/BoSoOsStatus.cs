    /*
     * Three states open, missed and sold as 0 to 2; open is the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSoOsStatus
        {
            sos_Open = 0,
            sos_Missed = 1,
            sos_Sold = 2,
        }
    }
