    /*
     * Time units days, weeks and month as 0 to 2; days is the default.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRemindUnits
        {
            reu_Days = 0,
            reu_Weeks = 1,
            reu_Month = 2,
        }
    }
