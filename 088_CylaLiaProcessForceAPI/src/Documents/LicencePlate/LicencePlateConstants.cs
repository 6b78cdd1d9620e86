/*
 * String constants that name the licence plate form's matrix UIDs, grid IDs, data table IDs and
 * the column names of its data tables and database data sources. Many values are repeated across
 * groups, so one column name can be reached through several constants.
 */
namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    /// <summary>
    /// Has no access modifier, so it is internal and visible only within its own assembly.
    /// </summary>
    class LicencePlateConstants
    {
        //uids
        public const string ITEMS_MATRIX = "Items";
        /// <summary>
        /// Holds the same string as BATCH_NUMBERS_DT_ID, and SERIAL_NUMBERS_MATRIX matches
        /// SERIAL_NUMBERS_DT_ID, but they are separate constants, so changing one leaves the other
        /// as it was.
        /// </summary>
        public const string BATCH_NUMBERS_MATRIX = "BatchNumbers";
        public const string SERIAL_NUMBERS_MATRIX = "SerialNumbers";

        //grid ids
        public const string BATCH_NUMBERS_GRID = "batchNum";
        /// <summary>
        /// Grid IDs use values different from the matrix UIDs and data table IDs.
        /// </summary>
        public const string SERIAL_NUMBERS_GRID = "serialNum";

        //data tables ids
        public const string BATCH_NUMBERS_DT_ID = "BatchNumbers";
        public const string SERIAL_NUMBERS_DT_ID = "SerialNumbers";

        //batch numbers fields
        public const string BATCH_NUMBERS_DT_LPL_CODE = "U_LplCode";
        /// <summary>
        /// The batch data table columns carry the same strings as the LPL2 data source fields, so
        /// renaming a column means editing both groups.
        /// </summary>
        public const string BATCH_NUMBERS_DT_LPL_ITEMS_CODE = "U_LplItmsCode";
        public const string BATCH_NUMBERS_DT_CODE = "U_LplBatchNumCode";
        public const string BATCH_NUMBERS_DT_NUM = "U_BnDistNumber";
        public const string BATCH_NUMBERS_DT_QTY = "U_Qty";

        //serial numbers fields
        public const string SERIAL_NUMBERS_DT_LPL_CODE = "U_LplCode";
        /// <summary>
        /// These serial data table columns match the LPL3 data source fields string for string.
        /// </summary>
        public const string SERIAL_NUMBERS_DT_LPL_ITEMS_CODE = "U_LplItmsCode";
        public const string SERIAL_NUMBERS_DT_CODE = "U_LplSerialNumCode";
        public const string SERIAL_NUMBERS_DT_NUM = "U_SnSysNumber";
        public const string SERIAL_NUMBERS_DT_LOT_NUMBER = "U_SnLotNumber";
        public const string SERIAL_NUMBERS_DT_DIST_NUMBER = "U_SnDistNumber";
        public const string SERIAL_NUMBERS_DT_MNF_SERIAL = "U_SnMnfSerial";


        //db data sources fields
        public const string LPL1_DB_DATA_SOURCE_ITEM_CODE = "U_ItemCode";
        public const string LPL1_DB_DATA_SOURCE_WHS_CODE = "U_WhsCode";
        public const string LPL1_DB_DATA_SOURCE_QTY = "U_Qty";
        public const string LPL1_DB_DATA_SOURCE_LPL_CODE = "U_LplCode";
        public const string LPL1_DB_DATA_SOURCE_LPL_ITMS_CODE = "U_LplItmsCode";
        /// <summary>
        /// U_MngType appears only in the LPL1 group, while U_Qty, U_LplCode and U_LplItmsCode recur
        /// elsewhere.
        /// </summary>
        public const string LPL1_DB_DATA_SOURCE_MNG_TYPE = "U_MngType";


        //db data sources fields

        //batch numbers
        public const string LPL2_DB_DATA_SOURCE_LPL_CODE = "U_LplCode";
        public const string LPL2_DB_DATA_SOURCE_LPL_ITEMS_CODE = "U_LplItmsCode";
        public const string LPL2_DB_DATA_SOURCE_LPL_BATCH_CODE = "U_LplBatchNumCode";
        public const string LPL2_DB_DATA_SOURCE_BATCH_NUM = "U_BnDistNumber";
        public const string LPL2_DB_DATA_SOURCE_BATCH_QTY = "U_Qty";

        //serial numbers
        public const string LPL3_DB_DATA_SOURCE_LPL_CODE= "U_LplCode";
        public const string LPL3_DB_DATA_SOURCE_LPL_ITEMS_CODE = "U_LplItmsCode";
        public const string LPL3_DB_DATA_SOURCE_LPL_SERIAL_CODE = "U_LplSerialNumCode";
        /// <summary>
        /// The serial number constant maps to U_SnSysNumber, not to U_SnDistNumber, which has its
        /// own constant.
        /// </summary>
        public const string LPL3_DB_DATA_SOURCE_SERIAL_NUM = "U_SnSysNumber";
        public const string LPL3_DB_DATA_SOURCE_LOT_NUMBER = "U_SnLotNumber";
        public const string LPL3_DB_DATA_SOURCE_DIST_NUMBER = "U_SnDistNumber";
        public const string LPL3_DB_DATA_SOURCE_MNF_SERIAL = "U_SnMnfSerial";
    }
}
