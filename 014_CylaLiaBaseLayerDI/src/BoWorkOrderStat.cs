    /*
     * Work order stages numbered 0 to 2, ending at product complete.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoWorkOrderStat
        {
            wk_WorkOrder = 0,
            wk_WorkInstruction = 1,
            wk_ProductComplete = 2,
        }
    }
