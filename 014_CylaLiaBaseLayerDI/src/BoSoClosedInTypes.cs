    /*
     * Period units months, weeks and days as 0 to 2, largest unit first.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSoClosedInTypes
        {
            sos_Months = 0,
            sos_Weeks = 1,
            sos_Days = 2,
        }
    }
