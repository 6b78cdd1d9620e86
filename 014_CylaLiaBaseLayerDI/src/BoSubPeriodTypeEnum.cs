    /*
     * Sub-period granularity from year (0) through quarters and months down to days (3).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSubPeriodTypeEnum
        {
            spt_Year = 0,
            spt_Quarters = 1,
            spt_Months = 2,
            spt_Days = 3,
        }
    }
