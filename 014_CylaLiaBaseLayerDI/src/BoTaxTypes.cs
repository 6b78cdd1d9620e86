    /*
     * Tax kinds numbered 0 to 3. Yes is 0 and so the default, unlike BoYesNoEnum.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTaxTypes
        {
            tt_Yes = 0,
            tt_No = 1,
            tt_UseTax = 2,
            tt_OffsetTax = 3,
        }
    }
