/*
 * Defines the master-data user-defined object that stores document serial number rows, with no
 * child tables. CreateUDOTable takes the field list from CreateFieldsForHeaderTable and adds the
 * table, archive and registration names together with the allowed operations. The list holds 21
 * fixed columns for document links, confirmation, item, location, serial number and status data.
 * These are followed by five numbered attribute groups sized by the NUMBER_OF_* constants, and a
 * memo column comes last. The CA serial table subclasses this class and reuses the same field
 * list.
 */
namespace CylaLia.Serialization.DBInstall.SerializationDocument.TransactionSerialNumber
{
    using System;
    using System.Collections.Generic;

    using CylaLia.BaseLayer.Connection;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI.Setup.Attributes;
    using CylaLia.Core2.DI.Setup.UDO.Model;

    /// <summary>
    /// Each NUMBER_OF_* constant below is the inclusive upper bound of a loop in
    /// CreateFieldsForHeaderTable, so changing one adds or removes columns at the end of that
    /// group. For example, a value of 12 for the alphanumeric count would add SAttr11 and SAttr12.
    /// </summary>
    [TableInstall]
    public class TransactionSerialNumberTable : UDOManager
    {
        /// <summary>
        /// Used as RegisteredUDOCode, while TABLE_NAME serves both as the table name and as
        /// RegisteredUDOName.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_Doc_SN";

        /// <summary>
        ///     Table Name
        /// </summary>
        public const string TABLE_NAME = "CT_SR_OSDS";

        /// <summary>
        ///     Table description
        /// </summary>
        public const string TABLE_DESCRIPTION = "SR Document Serial";

        /// <summary>
        ///     ArchiveTable Name
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASDS";

        /// <summary>
        /// Number of udf fields with type BoFieldTypes.db_Alpha with indexes 1 to 10
        /// </summary>
        public const int NUMBER_OF_ALFANUMERIC_DATA_FIELDS = 10;

        /// <summary>
        /// Number of udf fields with type BoFieldTypes.db_Date with indexes 1 to 10
        /// </summary>
        public const int NUMBER_OF_DATE_DATA_FIELDS = 10;

        /// <summary>
        /// Number of udf fields with type BoFieldTypes.db_Date, BoFldSubTypes.st_Time with indexes 1 to 10
        /// </summary>
        public const int NUMBER_OF_TIME_DATA_FIELDS = 10;

        /// <summary>
        /// Number of udf fields with type BoFieldTypes.db_Numeric with indexes 1 to 10
        /// </summary>
        public const int NUMBER_OF_INT_DATA_FIELDS = 10;

        /// <summary>
        /// Number of udf fields with type BoFieldTypes.db_Float and BoFldSubTypes.st_Quantity with indexes 1 to 10
        /// </summary>
        public const int NUMBER_OF_NUMERIC_DATA_FIELDS = 10;

        /// <summary>
        /// Hands the connection to UDOManager; no other setup happens here.
        /// </summary>
        public TransactionSerialNumberTable(IDIConnection connection) : base(connection) { }

        /// <summary>
        /// Builds the table as master data and passes no keys. Archive, log, close, delete, find
        /// and year transfer are enabled, and cancel is the only operation turned off.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            var table = new UDOTable(CreateFieldsForHeaderTable(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
                        {
                            ArchiveTableName = ARCHIVE_TABLE_NAME,
                            RegisteredUDOName = TABLE_NAME,
                            RegisteredUDOCode = OBJECT_CODE,
                            CanArchive = BoYesNoEnum.tYES,
                            CanLog = BoYesNoEnum.tYES,
                            CanCancel = BoYesNoEnum.tNO,
                            CanClose = BoYesNoEnum.tYES,
                            CanDelete = BoYesNoEnum.tYES,
                            CanFind = BoYesNoEnum.tYES,
                            CanYearTransfer = BoYesNoEnum.tYES,
                        };

            return table;
        }

        /// <summary>
        /// Adds no child tables, so the object consists of the header table alone; the CA serial
        /// subclass inherits this empty override.
        /// </summary>
        protected override void SetChildTables() { }

        /// <summary>
        /// Returns a new list on every call, so a caller may append to it without affecting later
        /// calls. With every count constant at 10, the list holds 21 fixed fields, 5 × 10 attribute
        /// fields and the memo field, 72 in total.
        /// </summary>
        public List<IUDOField> CreateFieldsForHeaderTable()
        {
            var fields = new List<IUDOField>();

            // BaseEntry and BaseDocEntry are both numeric with edit size 10. The CA tables leave
            // these unchanged and add their own CABaseDocEntry column with size 11.
            IUDOField tmpField = new UDOTableField();
            tmpField.SetName("BaseEntry");
            tmpField.SetDescription("Doc Entry Ser Doc");
            tmpField.SetType(BoFieldTypes.db_Numeric);
            tmpField.SetEditSize(10);
            fields.Add(tmpField);

            IUDOField tmpField2 = new UDOTableField();
            tmpField2.SetName("BaseDocEntry");
            tmpField2.SetDescription("Base Document");
            tmpField2.SetType(BoFieldTypes.db_Numeric);
            tmpField2.SetEditSize(10);
            fields.Add(tmpField2);

            // Alphanumeric field of up to three characters; no valid values are declared, so the
            // column does not restrict which codes are stored.
            var directionField = new UDOTableField();
            directionField.SetName("Direction");
            directionField.SetDescription("Direction");
            directionField.SetType(BoFieldTypes.db_Alpha);
            directionField.SetEditSize(3);
            fields.Add(directionField);

            // Single-character flag that defaults to N and accepts only the keys N and Y, which
            // are displayed as No and Yes.
            IUDOField confirmStatus = new UDOTableField();
            confirmStatus.SetName("Confirm");
            confirmStatus.SetDescription("Confirm Status");
            confirmStatus.SetType(BoFieldTypes.db_Alpha);
            confirmStatus.SetEditSize(1);
            confirmStatus.DefaultValue = "N";
            confirmStatus.ValidValuesMD = new Dictionary<string, string>
                                          {
                                              {"N", "No"},
                                              {"Y", "Yes"}
                                          };
            fields.Add(confirmStatus);

            // Uses the same N/Y values and N default as Confirm, but is stored as a separate
            // column.
            IUDOField acceptStatus = new UDOTableField();
            acceptStatus.SetName("Accepted");
            acceptStatus.SetDescription("Accept Status");
            acceptStatus.SetType(BoFieldTypes.db_Alpha);
            acceptStatus.SetEditSize(1);
            acceptStatus.DefaultValue = "N";
            acceptStatus.ValidValuesMD = new Dictionary<string, string>
                                         {
                                             {"N", "No"},
                                             {"Y", "Yes"}
                                         };
            fields.Add(acceptStatus);

            // ItemCode allows 50 characters, the same width as Remarks, SSCC, ToSSCC, STempl and
            // PoolCode.
            var itemCodeField = new UDOTableField();
            itemCodeField.SetName("ItemCode");
            itemCodeField.SetDescription("Item Code");
            itemCodeField.SetType(BoFieldTypes.db_Alpha);
            itemCodeField.SetEditSize(50);
            fields.Add(itemCodeField);

            var revisionField = new UDOTableField();
            revisionField.SetName("Revision");
            revisionField.SetDescription("Revision Code");
            revisionField.SetType(BoFieldTypes.db_Alpha);
            revisionField.SetEditSize(20);
            fields.Add(revisionField);

            var remarksField = new UDOTableField();
            remarksField.SetName("Remarks");
            remarksField.SetDescription("Remarks");
            remarksField.SetType(BoFieldTypes.db_Alpha);
            remarksField.SetEditSize(50);
            fields.Add(remarksField);

            var distNumberField = new UDOTableField();
            distNumberField.SetName("DistNumber");
            distNumberField.SetDescription("Dist Batch");
            distNumberField.SetType(BoFieldTypes.db_Alpha);
            distNumberField.SetEditSize(36);
            fields.Add(distNumberField);

            var ssccField = new UDOTableField();
            ssccField.SetName("SSCC");
            ssccField.SetDescription("Storage Unit SSCC");
            ssccField.SetType(BoFieldTypes.db_Alpha);
            ssccField.SetEditSize(50);
            fields.Add(ssccField);

            var toSsccField = new UDOTableField();
            toSsccField.SetName("ToSSCC");
            toSsccField.SetDescription("Transfer to Storage Unit SSCC");
            toSsccField.SetType(BoFieldTypes.db_Alpha);
            toSsccField.SetEditSize(50);
            fields.Add(toSsccField);

            // Edit size 254 makes this the widest alphanumeric column in the table; BinCode
            // follows with 228 and WhsCode allows only 8.
            var serialNumberField = new UDOTableField();
            serialNumberField.SetName("SN");
            serialNumberField.SetDescription("Serial Number");
            serialNumberField.SetType(BoFieldTypes.db_Alpha);
            serialNumberField.SetEditSize(254);
            fields.Add(serialNumberField);

            var snSourceCodeField = new UDOTableField();
            snSourceCodeField.SetName("SNSourceCode");
            snSourceCodeField.SetDescription("Source Serial Number Code");
            snSourceCodeField.SetType(BoFieldTypes.db_Alpha);
            snSourceCodeField.SetEditSize(38);
            fields.Add(snSourceCodeField);

            var whsCodeField = new UDOTableField();
            whsCodeField.SetName("WhsCode");
            whsCodeField.SetDescription("WhsCode");
            whsCodeField.SetType(BoFieldTypes.db_Alpha);
            whsCodeField.SetEditSize(8);
            fields.Add(whsCodeField);

            var binCodeField = new UDOTableField();
            binCodeField.SetName("BinCode");
            binCodeField.SetDescription("Bin Code");
            binCodeField.SetType(BoFieldTypes.db_Alpha);
            binCodeField.SetEditSize(228);
            fields.Add(binCodeField);

            var serialTemplateField = new UDOTableField();
            serialTemplateField.SetName("STempl");
            serialTemplateField.SetDescription("Serial Template");
            serialTemplateField.SetType(BoFieldTypes.db_Alpha);
            serialTemplateField.SetEditSize(50);
            fields.Add(serialTemplateField);

            var poolCodeField = new UDOTableField();
            poolCodeField.SetName("PoolCode");
            poolCodeField.SetDescription("Serial Number PoolCode");
            poolCodeField.SetType(BoFieldTypes.db_Alpha);
            poolCodeField.SetEditSize(50);
            fields.Add(poolCodeField);

            // Numeric column whose valid values use the string keys 0 to 5. With edit size 1 only
            // single-digit codes fit, so a status of 10 or higher would need a larger size.
            var statusField = new UDOTableField();
            statusField.SetName("Status");
            statusField.SetDescription("Status");
            statusField.SetType(BoFieldTypes.db_Numeric);
            statusField.SetEditSize(1);
            statusField.ValidValuesMD = new Dictionary<string, string>
                                        {
                                            {"0", "Generated"},
                                            {"1", "Printed"},
                                            {"2", "Commissioned"},
                                            {"3", "Reported Lost"},
                                            {"4", "Send"},
                                            {"5", "Imported"},
                                        };
            fields.Add(statusField);

            // Uses the same single-digit layout as Status, with codes 0 to 7.
            var logisticStatusField = new UDOTableField();
            logisticStatusField.SetName("LStatus");
            logisticStatusField.SetDescription("Logistic Status");
            logisticStatusField.SetType(BoFieldTypes.db_Numeric);
            logisticStatusField.SetEditSize(1);
            logisticStatusField.ValidValuesMD = new Dictionary<string, string>
                                                {
                                                    {"0", "Unassigned"},
                                                    {"1", "Shipped Internally"},
                                                    {"2", "Sold"},
                                                    {"3", "Deactivated"},
                                                    {"4", "Produced"},
                                                    {"5", "Received Externally"},
                                                    {"6", "Received Internally"},
                                                    {"7", "Shipped Externally"},
                                                };
            fields.Add(logisticStatusField);

            // Unlike Status and LStatus, this field has edit size 2, which leaves room for codes
            // up to 99 even though only 0 to 2 are listed.
            var packStatusField = new UDOTableField();
            packStatusField.SetName("PStatus");
            packStatusField.SetDescription("Pack Status");
            packStatusField.SetType(BoFieldTypes.db_Numeric);
            packStatusField.SetEditSize(2);
            packStatusField.ValidValuesMD = new Dictionary<string, string>
                                            {
                                                {"0", "Unpacked"},
                                                {"1", "Packed(Level 1)"},
                                                {"2", "Packed(Level 2)"},
                                            };
            fields.Add(packStatusField);

            var productionDateField = new UDOTableField();
            productionDateField.SetName("ProdDate");
            productionDateField.SetDescription("Production Date");
            productionDateField.SetType(BoFieldTypes.db_Date);
            productionDateField.SetEditSize(10);
            fields.Add(productionDateField);

            // The loop runs from 1 up to and including the constant, producing SAttr1 to SAttr10
            // with edit size 100; a constant of 0 would skip the group entirely.
            for (int i = 1; i <= NUMBER_OF_ALFANUMERIC_DATA_FIELDS; ++i)
            {
                var attributeField = new UDOTableField();
                attributeField.SetName($"SAttr{i}");
                attributeField.SetDescription($"String Attribute {i}");
                attributeField.SetType(BoFieldTypes.db_Alpha);
                attributeField.SetEditSize(100);
                fields.Add(attributeField);
            }

            for (int i = 1; i <= NUMBER_OF_DATE_DATA_FIELDS; ++i)
            {
                var attributeField = new UDOTableField();
                attributeField.SetName($"DAttr{i}");
                attributeField.SetDescription($"Date Attribute {i}");
                attributeField.SetType(BoFieldTypes.db_Date);
                attributeField.SetEditSize(10);
                fields.Add(attributeField);
            }

            // Time attributes use the date type with the time subtype and edit size 4, producing
            // TAttr1 to TAttr10.
            for (int i = 1; i <= NUMBER_OF_TIME_DATA_FIELDS; ++i)
            {
                var attributeField = new UDOTableField();
                attributeField.SetName($"TAttr{i}");
                attributeField.SetDescription($"Time Attribute {i}");
                attributeField.SetType(BoFieldTypes.db_Date);
                attributeField.SetSubType(BoFldSubTypes.st_Time);
                attributeField.SetEditSize(4);
                fields.Add(attributeField);
            }

            for (int i = 1; i <= NUMBER_OF_INT_DATA_FIELDS; ++i)
            {
                var attributeField = new UDOTableField();
                attributeField.SetName($"IAttr{i}");
                attributeField.SetDescription($"Int Attribute {i}");
                attributeField.SetType(BoFieldTypes.db_Numeric);
                attributeField.SetEditSize(11);
                fields.Add(attributeField);
            }

            // Float fields with the quantity subtype; unlike every other group, no edit size is
            // set for them.
            for (int i = 1; i <= NUMBER_OF_NUMERIC_DATA_FIELDS; ++i)
            {
                var attributeField = new UDOTableField();
                attributeField.SetName($"NAttr{i}");
                attributeField.SetDescription($"Numeric Attribute {i}");
                attributeField.SetType(BoFieldTypes.db_Float);
                attributeField.SetSubType(BoFldSubTypes.st_Quantity);
                fields.Add(attributeField);
            }

            // Memo column with no edit size. It is appended after all attribute groups, so it is
            // the last base field, and the CA subclass's CABaseDocEntry follows it.
            var field = new UDOTableField();
            field.SetName("AncestorsSignature");
            field.SetDescription("Ancestors Signature");
            field.SetType(BoFieldTypes.db_Memo);
            fields.Add(field);

            return fields;
        }
    }
}
