    /*
     * Same down, up, off order as BoRoundingRule, plus a company default at 3.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTaxRoundingRuleTypes
        {
            trr_RoundDown = 0,
            trr_RoundUp = 1,
            trr_RoundOff = 2,
            trr_CompanyDefault = 3,
        }
    }
