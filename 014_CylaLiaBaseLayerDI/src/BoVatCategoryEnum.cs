    /*
     * VAT category, output tax (0, the default) or input tax (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoVatCategoryEnum
        {
            bovcOutputTax = 0,
            bovcInputTax = 1,
        }
    }
