    /*
     * Expense part kind, inventory (0, the default) or non-inventory (1).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoSvcExpPartTypes
        {
            sep_Inventory = 0,
            sep_NonInventory = 1,
        }
    }
