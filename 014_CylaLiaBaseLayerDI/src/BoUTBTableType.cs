    /*
     * Table kinds 0 to 5. Master data and document use the same values, 1 and 3, as in
     * BoUDOObjType.
     */
    namespace CylaLia.BaseLayer.DI
    {
        public enum BoUTBTableType
        {
            bott_NoObject = 0,
            bott_MasterData = 1,
            bott_MasterDataLines = 2,
            bott_Document = 3,
            bott_DocumentLines = 4,
            bott_NoObjectAutoIncrement = 5,
        }
    }
