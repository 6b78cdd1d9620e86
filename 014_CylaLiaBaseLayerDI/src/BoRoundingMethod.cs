    /*
     * Rounding methods numbered 0 to 5. No rounding is 0 and so the default, and
     * BudgetScenarios.RoundingMethod uses this type.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoRoundingMethod
        {
            borm_NoRounding = 0,
            borm_RoundToFullDecAmount = 1,
            borm_RoundToFullAmount = 2,
            borm_RoundToFullTensAmount = 3,
            borm_FixedEnding = 4,
            borm_FixedInterval = 5,
        }
    }
