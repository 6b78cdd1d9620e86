    /*
     * Document scope: item (0), service (1) or both (2).
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoTCDDocumentTypeEnum
        {
            tcddtItem = 0,
            tcddtService = 1,
            tcddtItemAndService = 2,
        }
    }
