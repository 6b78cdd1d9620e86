    /*
     * Sort kinds alpha, numeric, money and date, numbered 0 to 3.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSortTypeEnum
        {
            rlstAlpha = 0,
            rlstNumeric = 1,
            rlstMoney = 2,
            rlstDate = 3,
        }
    }
