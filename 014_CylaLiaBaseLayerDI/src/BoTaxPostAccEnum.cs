    /*
     * Tax posting account choice: default (0), sales (1) or purchase (2).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTaxPostAccEnum
        {
            tpa_Default = 0,
            tpa_SalesTaxAccount = 1,
            tpa_PurchaseTaxAccount = 2,
        }
    }
