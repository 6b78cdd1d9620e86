/*
 * Describes the serialization master data object as a user-defined table plus its registered
 * object. CreateUDOTable gathers the header field definitions and the find-screen columns, then
 * wraps them in a master-data table description that carries the object's archive, close, delete,
 * find, log and year-transfer options. The field definitions come from a static builder, so other
 * code can read them through GetFieldsForHeaderTable without a connection. Five count constants
 * drive matching loops in both the field builder and the find-column builder, which keeps the
 * attribute fields and their search columns paired.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Serialization.DBInstall;

namespace CylaLia.Serialization.DBInstall.SerializationMasterData
{
    [TableInstall]
    public class SerializationMasterDataTable : UDOManager
    {
        /// <summary>
        /// OBJECT_CODE becomes the registered object code, TABLE_NAME serves as both the table name
        /// and the registered object name, and ARCHIVE_TABLE_NAME is passed as the archive table
        /// alongside the CanArchive option.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_MasterData";
        public const string TABLE_NAME = "CT_SR_OSMD";
        public const string TABLE_DESCRIPTION = "SR Master Data";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASMD";
        /// <summary>
        /// Each count sets how many numbered attribute fields of one type are created, and the same
        /// count sets how many find columns are registered for them. With 10, the names run from
        /// SAttr1 to SAttr10 and the aliases from U_SAttr1 to U_SAttr10.
        /// </summary>
        public const int NUMBER_OF_ALFANUMERIC_DATA_FIELDS = 10;
        public const int NUMBER_OF_DATE_DATA_FIELDS = 10;
        public const int NUMBER_OF_TIME_DATA_FIELDS = 10;
        public const int NUMBER_OF_INT_DATA_FIELDS = 10;
        public const int NUMBER_OF_NUMERIC_DATA_FIELDS = 10;
                
        /// <summary>
        /// The connection is only handed to the base manager. Apart from the constants, this class
        /// holds no state of its own.
        /// </summary>
        public SerializationMasterDataTable(IDIConnection connection) : base(connection)
        {
            
        }

        /// <summary>
        /// Assembles the full table description from the header fields, the find columns and the
        /// key list, typed as master data. CanCancel is the only capability set to tNO; every other
        /// option listed here is enabled.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            // Each call builds new field objects, so this table description shares no field
            // instances with any list returned by GetFieldsForHeaderTable.
            List<IUDOField> fields = CreateFieldsForHeaderTable();
            List<IUDOFindColumn> findColumns = CreateFindColumnsList();
            // The table and the registered UDO share the same name. The object code is the
            // identifier other code uses to reach this object.
            // Master data: its bean and the plug-in key it by Code (a document table has no Code column).
            UDOTable table = new UDOTable(fields, findColumns, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, CreateKeys())
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tYES,
                CanCreateDefaultForm = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES,
                CanYearTransfer = BoYesNoEnum.tYES,
                ArchiveTableName = ARCHIVE_TABLE_NAME
            };
            // The caller receives the UDOTable as its IUDOTable interface.
            return table;
        }

        /// <summary>
        /// Left empty, so no child tables are added for this object.
        /// </summary>
        protected override void SetChildTables()
        {

        }

        /// <summary>
        /// Public entry point to the header field definitions. Being static, it needs no connection
        /// or instance, and each call returns a newly built list of 65 fields that the caller may
        /// change freely.
        /// </summary>
        public static List<IUDOField> GetFieldsForHeaderTable()
        {
            return CreateFieldsForHeaderTable();
        }

        /// <summary>
        /// Builds the header field list in a fixed order: 15 named fields first, then ten of each
        /// attribute kind as set by the count constants, 65 in total. Field names are given without
        /// the U_ prefix that the find columns use, so renaming a field here means updating its
        /// alias in CreateFindColumnsList as well. The mandatory fields are ItemCode, Revision, SN,
        /// WhsCode, STempl and the three status fields.
        /// </summary>
        private static List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> result = new List<IUDOField>();


            UDOTableField ItemCodeField = new UDOTableField();
            ItemCodeField.SetName("ItemCode");
            ItemCodeField.SetDescription("Item Code");
            ItemCodeField.SetType(BoFieldTypes.db_Alpha);
            ItemCodeField.SetEditSize(50);
            ItemCodeField.Mandatory = BoYesNoEnum.tYES;
            result.Add(ItemCodeField);

            UDOTableField RevisionField = new UDOTableField();
            RevisionField.SetName("Revision");
            RevisionField.SetDescription("Revision Code");
            RevisionField.SetType(BoFieldTypes.db_Alpha);
            RevisionField.SetEditSize(20);
            RevisionField.Mandatory = BoYesNoEnum.tYES;                        
            result.Add(RevisionField);                        

            UDOTableField RemarksField = new UDOTableField();
            RemarksField.SetName("Remarks");
            RemarksField.SetDescription("Remarks");
            RemarksField.SetType(BoFieldTypes.db_Alpha);
            RemarksField.SetEditSize(50);
            result.Add(RemarksField);

            UDOTableField DistNumberField = new UDOTableField();
            DistNumberField.SetName("DistNumber");
            DistNumberField.SetDescription("Dist Batch");
            DistNumberField.SetType(BoFieldTypes.db_Alpha);
            DistNumberField.SetEditSize(36);
            result.Add(DistNumberField);
            
            UDOTableField SSCCField = new UDOTableField();
            SSCCField.SetName("SSCC");
            SSCCField.SetDescription("Storage Unit SSCC");
            SSCCField.SetType(BoFieldTypes.db_Alpha);
            SSCCField.SetEditSize(50);
            result.Add(SSCCField);

            UDOTableField SUCodeField = new UDOTableField();
            SUCodeField.SetName("SUCode");
            SUCodeField.SetDescription("Storage Unit Code");
            SUCodeField.SetType(BoFieldTypes.db_Alpha);
            SUCodeField.SetEditSize(50);
            result.Add(SUCodeField);

            UDOTableField SNField = new UDOTableField();
            SNField.SetName("SN");
            SNField.SetDescription("Serial Number");
            SNField.SetType(BoFieldTypes.db_Alpha);
            SNField.Mandatory = BoYesNoEnum.tYES;
            SNField.SetEditSize(254);
            result.Add(SNField);

            UDOTableField WhsCodeField = new UDOTableField();
            WhsCodeField.SetName("WhsCode");
            WhsCodeField.SetDescription("WhsCode");
            WhsCodeField.SetType(BoFieldTypes.db_Alpha);
            WhsCodeField.SetEditSize(8);
            WhsCodeField.Mandatory = BoYesNoEnum.tYES;
            result.Add(WhsCodeField);

            UDOTableField BinCodeField = new UDOTableField();
            BinCodeField.SetName("BinCode");
            BinCodeField.SetDescription("Bin Code");
            BinCodeField.SetType(BoFieldTypes.db_Alpha);
            BinCodeField.SetEditSize(228);
            result.Add(BinCodeField);

            UDOTableField STemplField = new UDOTableField();
            STemplField.SetName("STempl");
            STemplField.SetDescription("Serial Template");
            STemplField.SetType(BoFieldTypes.db_Alpha);
            STemplField.SetEditSize(50);
            STemplField.Mandatory = BoYesNoEnum.tYES;
            result.Add(STemplField);

            UDOTableField PoolCodeField = new UDOTableField();
            PoolCodeField.SetName("PoolCode");
            PoolCodeField.SetDescription("Serial Number PoolCode");
            PoolCodeField.SetType(BoFieldTypes.db_Alpha);
            PoolCodeField.SetEditSize(50);
            result.Add(PoolCodeField);

            // Status is stored as a one-digit number. Its valid values run from 0 (Generated) to 5
            // (Imported), so the edit size of 1 holds every defined code.
            UDOTableField StatusField = new UDOTableField();
            StatusField.SetName("Status");
            StatusField.SetDescription("Status");
            StatusField.SetType(BoFieldTypes.db_Numeric);
            StatusField.SetEditSize(1);
            StatusField.Mandatory = BoYesNoEnum.tYES;
            StatusField.ValidValuesMD = new Dictionary<string, string> { {"0","Generated"},{"1","Printed"},{"2","Commissioned"},
                {"3","Reported Lost" },{ "4","Send"},{ "5","Imported" } };
            result.Add(StatusField);

            // Logistic status codes run from 0 (Unassigned) to 7 (Shipped Externally), which still
            // fits the one-digit edit size.
            UDOTableField LStatusField = new UDOTableField();
            LStatusField.SetName("LStatus");
            LStatusField.SetDescription("Logistic Status");
            LStatusField.SetType(BoFieldTypes.db_Numeric);
            LStatusField.SetEditSize(1);
            LStatusField.Mandatory = BoYesNoEnum.tYES;
            LStatusField.ValidValuesMD = new Dictionary<string, string> { {"0","Unassigned"}, { "1", "Shipped Internally" }, { "2", "Sold" },
                { "3" ,"Deactivated"},{"4","Produced" },{ "5","Received Externally"},{ "6","Received Internally"},{"7","Shipped Externally" } };
            result.Add(LStatusField);

            // Pack status allows up to two digits, though only codes 0 to 2 are defined, one for
            // unpacked and two for the packing levels.
            UDOTableField PStatusField = new UDOTableField();
            PStatusField.SetName("PStatus");
            PStatusField.SetDescription("Pack Status");
            PStatusField.SetType(BoFieldTypes.db_Numeric);
            PStatusField.SetEditSize(2);
            PStatusField.Mandatory = BoYesNoEnum.tYES;
            PStatusField.ValidValuesMD = new Dictionary<string, string> { { "0", "Unpacked" }, { "1", "Packed(Level 1)" }, { "2", "Packed(Level 2)" } };
            result.Add(PStatusField);

            // The production date uses the plain date type. The time attributes below reuse the
            // same type with a time subtype added.
            UDOTableField ProdDateField = new UDOTableField();
            ProdDateField.SetName("ProdDate");
            ProdDateField.SetDescription("Production Date");
            ProdDateField.SetType(BoFieldTypes.db_Date);
            ProdDateField.SetEditSize(10);
            result.Add(ProdDateField);


            // Numbering starts at 1 and includes the count, so these names line up with the
            // U_SAttr aliases that the same loop shape builds in CreateFindColumnsList.
            for (int i = 1; i <= NUMBER_OF_ALFANUMERIC_DATA_FIELDS; i++)
            {
                UDOTableField dataField = new UDOTableField();
                dataField.SetName(string.Format("SAttr{0}", i));
                dataField.SetDescription(string.Format("String Attribute {0}", i));
                dataField.SetType(BoFieldTypes.db_Alpha);
                dataField.SetEditSize(100);
                result.Add(dataField);
            }

            for (int i = 1; i <= NUMBER_OF_DATE_DATA_FIELDS; i++)
            {
                UDOTableField dataField = new UDOTableField();
                dataField.SetName(string.Format("DAttr{0}", i));
                dataField.SetDescription(string.Format("Date Attribute {0}", i));
                dataField.SetType(BoFieldTypes.db_Date);
                dataField.SetEditSize(10);
                result.Add(dataField);
            }

            // Time attributes are date-typed fields with the st_Time subtype and an edit size of
            // 4, so they are stored under the date type and marked as times.
            for (int i = 1; i <= NUMBER_OF_TIME_DATA_FIELDS; i++)
            {
                UDOTableField dataField = new UDOTableField();
                dataField.SetName(string.Format("TAttr{0}", i));
                dataField.SetDescription(string.Format("Time Attribute {0}", i));
                dataField.SetType(BoFieldTypes.db_Date);
                dataField.SetSubType(BoFldSubTypes.st_Time);
                dataField.SetEditSize(4);
                result.Add(dataField);
            }
            // Integer attributes are numeric fields with an edit size of 11.
            for (int i = 1; i <= NUMBER_OF_INT_DATA_FIELDS; i++)
            {
                UDOTableField dataField = new UDOTableField();
                dataField.SetName(string.Format("IAttr{0}", i));
                dataField.SetDescription(string.Format("Int Attribute {0}", i));
                dataField.SetType(BoFieldTypes.db_Numeric);
                dataField.SetEditSize(11);
                result.Add(dataField);
            }            

            // Numeric attributes are float fields with the quantity subtype. Unlike the other
            // attribute loops, this one sets no edit size.
            for (int i = 1; i <= NUMBER_OF_NUMERIC_DATA_FIELDS; i++)
            {
                UDOTableField dataField = new UDOTableField();
                dataField.SetName(string.Format("NAttr{0}", i));
                dataField.SetDescription(string.Format("Numeric Attribute {0}", i));
                dataField.SetType(BoFieldTypes.db_Float);
                dataField.SetSubType(BoFldSubTypes.st_Quantity);
                result.Add(dataField);
            }

            return result;
        }

        /// <summary>
        /// Builds the columns offered on the find screen: 13 fixed columns plus ten per attribute
        /// kind, 63 in total. Remarks and SUCode have header fields but no find column. Each alias
        /// is a field name with a U_ prefix, so it should name a field defined in
        /// CreateFieldsForHeaderTable.
        /// </summary>
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> result = new List<IUDOFindColumn>();

           
            IUDOFindColumn ItemCodeColumn = new UDOFindColumn();
            ItemCodeColumn.SetColumnAlias("U_ItemCode");
            ItemCodeColumn.SetColumnDescription("Item Code");
            result.Add(ItemCodeColumn);

            IUDOFindColumn RevisionColumn = new UDOFindColumn();
            RevisionColumn.SetColumnAlias("U_Revision");
            RevisionColumn.SetColumnDescription("Revision Code");
            result.Add(RevisionColumn);
            
            IUDOFindColumn DistNumberColumn = new UDOFindColumn();
            DistNumberColumn.SetColumnAlias("U_DistNumber");
            DistNumberColumn.SetColumnDescription("Dist Number");
            result.Add(DistNumberColumn);
                        
            IUDOFindColumn SSCCColumn = new UDOFindColumn();
            SSCCColumn.SetColumnAlias("U_SSCC");
            SSCCColumn.SetColumnDescription("Storage Unit SSCC");
            result.Add(SSCCColumn);

            // The SN column is labelled with the field name itself rather than the field's
            // description, Serial Number.
            IUDOFindColumn SNColumn = new UDOFindColumn();
            SNColumn.SetColumnAlias("U_SN");
            SNColumn.SetColumnDescription("SN");
            result.Add(SNColumn);

            IUDOFindColumn WhsCodeColumn = new UDOFindColumn();
            WhsCodeColumn.SetColumnAlias("U_WhsCode");
            WhsCodeColumn.SetColumnDescription("WhsCode");
            result.Add(WhsCodeColumn);

            IUDOFindColumn BinCodeColumn = new UDOFindColumn();
            BinCodeColumn.SetColumnAlias("U_BinCode");
            BinCodeColumn.SetColumnDescription("Bin Code");
            result.Add(BinCodeColumn);

            IUDOFindColumn STemplColumn = new UDOFindColumn();
            STemplColumn.SetColumnAlias("U_STempl");
            STemplColumn.SetColumnDescription("Serial Template");
            result.Add(STemplColumn);

            IUDOFindColumn PoolCodeColumn = new UDOFindColumn();
            PoolCodeColumn.SetColumnAlias("U_PoolCode");
            PoolCodeColumn.SetColumnDescription("Serial Number PoolCode");
            result.Add(PoolCodeColumn);

            IUDOFindColumn StatusColumn = new UDOFindColumn();
            StatusColumn.SetColumnAlias("U_Status");
            StatusColumn.SetColumnDescription("Status");
            result.Add(StatusColumn);

            IUDOFindColumn LStatusColumn = new UDOFindColumn();
            LStatusColumn.SetColumnAlias("U_LStatus");
            LStatusColumn.SetColumnDescription("Logistic Status");
            result.Add(LStatusColumn);

            IUDOFindColumn PStatusColumn = new UDOFindColumn();
            PStatusColumn.SetColumnAlias("U_PStatus");
            PStatusColumn.SetColumnDescription("PStatus");
            result.Add(PStatusColumn);

            IUDOFindColumn ProdDateColumn = new UDOFindColumn();
            ProdDateColumn.SetColumnAlias("U_ProdDate");
            ProdDateColumn.SetColumnDescription("Production Date");
            result.Add(ProdDateColumn);

            // These loops mirror the field loops and use the same constants. Changing any count
            // therefore adds or removes fields and their find columns together.
            for (int i = 1; i <= NUMBER_OF_ALFANUMERIC_DATA_FIELDS; i++)
            {
                IUDOFindColumn attributeColumn = new UDOFindColumn();
                attributeColumn.SetColumnAlias(string.Format("U_SAttr{0}", i));
                attributeColumn.SetColumnDescription(string.Format("String Attribute {0}", i));
                result.Add(attributeColumn);
            }

            for (int i = 1; i <= NUMBER_OF_DATE_DATA_FIELDS; i++)
            {
                IUDOFindColumn attributeColumn = new UDOFindColumn();
                attributeColumn.SetColumnAlias(string.Format("U_DAttr{0}", i));
                attributeColumn.SetColumnDescription(string.Format("Date Attribute {0}", i));
                result.Add(attributeColumn);
            }

            for (int i = 1; i <= NUMBER_OF_TIME_DATA_FIELDS; i++)
            {
                IUDOFindColumn attributeColumn = new UDOFindColumn();
                attributeColumn.SetColumnAlias(string.Format("U_TAttr{0}", i));
                attributeColumn.SetColumnDescription(string.Format("Time Attribute {0}", i));
                result.Add(attributeColumn);
            }

            for (int i = 1; i <= NUMBER_OF_INT_DATA_FIELDS; i++)
            {
                IUDOFindColumn attributeColumn = new UDOFindColumn();
                attributeColumn.SetColumnAlias(string.Format("U_IAttr{0}", i));
                attributeColumn.SetColumnDescription(string.Format("Int Attribute {0}", i));
                result.Add(attributeColumn);
            }

            for (int i = 1; i <= NUMBER_OF_NUMERIC_DATA_FIELDS; i++)
            {
                IUDOFindColumn attributeColumn = new UDOFindColumn();
                attributeColumn.SetColumnAlias(string.Format("U_NAttr{0}", i));
                attributeColumn.SetColumnDescription(string.Format("Numeric Attribute{0}", i));
                result.Add(attributeColumn);
            }
            return result;
        }     

        /// <summary>
        /// Returns an empty list, so the table is created with no extra keys. Any entry added here
        /// would be passed to the UDOTable constructor in CreateUDOTable.
        /// </summary>
        private List<IUDOTableKey> CreateKeys()
        {
            var result = new List<IUDOTableKey>();

            return result;
        }
    }
}
