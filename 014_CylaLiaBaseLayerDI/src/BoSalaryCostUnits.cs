    /*
     * Salary cost period units: hour through year are 0 to 4, then semimonthly 5 and biweekly 6
     * follow after year.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSalaryCostUnits
        {
            scu_Hour = 0,
            scu_Day = 1,
            scu_Week = 2,
            scu_Month = 3,
            scu_Year = 4,
            scu_Semimonthly = 5,
            scu_Biweekly = 6,
        }
    }
