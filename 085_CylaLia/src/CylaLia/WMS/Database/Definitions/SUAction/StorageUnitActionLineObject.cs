/*
 * Defines the storage for storage unit action records: a single table registered under the object
 * code CT_WMS_OSUA, built with the no-object auto-increment table type. CreateUDOTable combines
 * the field list from CreateFieldsForHeaderTable with the key list from CreateTableKeys. It then
 * sets the archive table, the registered name and code, and the archive, delete and log flags.
 * Each row carries the action's code, state, status and type, its warehouse and bin, the item,
 * storage unit, quantity and batch or serial it concerns, and links to base documents, pick lists
 * and pick-and-pack lines.
 */
#region Using
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;
#endregion

namespace CylaLia.WMS.Database.Definitions.SUAction
{
    [TableInstall()]
    public class StorageUnitActionLineObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OSUA";
        public const string HEADER_TABLE_NAME = "CT_WMS_OSUA";
        public const string HEADER_TABLE_DESCRIPTION = "Storage Unit Action";

        /// <summary>
        /// The archive name uses an ACT_ prefix, while the config table's archive is CT_WMS_ACCT;
        /// each definition sets its own name.
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OSUA";

        public StorageUnitActionLineObject(IDIConnection connection) : base(connection)
        {
        }

        #region Functions
        /// <summary>
        /// Returns an empty list, so the table gets no declared index and nothing here stops two
        /// rows from sharing a Code.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            var tableKeys = new List<IUDOTableKey>();
            return tableKeys;
        }
        protected override IUDOTable CreateUDOTable()
        {
            var fields = CreateFieldsForHeaderTable();
            var tableKeys = CreateTableKeys();
            // This table type differs from the master-data type used for the config table, yet the
            // registration below still uses OBJECT_CODE for both name and code.
            var udoTable = new UDOTable(fields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_NoObjectAutoIncrement, tableKeys);
            udoTable.ArchiveTableName = ARCHIVE_TABLE_NAME;

            udoTable.RegisteredUDOName = OBJECT_CODE;
            udoTable.RegisteredUDOCode = OBJECT_CODE;

            udoTable.CanArchive = BoYesNoEnum.tYES;
            udoTable.CanDelete = BoYesNoEnum.tYES;
            udoTable.CanLog = BoYesNoEnum.tYES;
            // The object is returned with archive, delete and log enabled, the same three flags
            // the config and line tables set.
            return udoTable;
        }
        /// <summary>
        /// Builds a list holding one find column on the Code alias, with an empty description.
        /// </summary>
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            var list = new List<IUDOFindColumn>();
            IUDOFindColumn findColumn = new UDOFindColumn();
            findColumn.SetColumnAlias("Code");
            findColumn.SetColumnDescription("");
            list.Add(findColumn);
            return list;
        }

        /// <summary>
        /// Fields are added one by one and returned as a single list. Every numeric field here has
        /// edit size 10, both quantity fields are floats with the quantity subtype, and every
        /// storage unit code field is sized 50.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var fieldList = new List<IUDOField>();
            IUDOField customConfigNameField = new UDOTableField();
            customConfigNameField.SetName("Code");
            customConfigNameField.SetDescription("Storage Unit Action Code");
            customConfigNameField.SetType(BoFieldTypes.db_Alpha);
            customConfigNameField.SetEditSize(30);
            fieldList.Add(customConfigNameField);

            IUDOField transactionIdField = new UDOTableField();
            transactionIdField.SetName("TransactionId");
            transactionIdField.SetDescription("Transaction Id");
            transactionIdField.SetType(BoFieldTypes.db_Alpha);
            // 36 characters fits the hyphenated text form of a Guid, which is 32 hex digits plus 4
            // hyphens.
            transactionIdField.SetEditSize(36);
            fieldList.Add(transactionIdField);

            IUDOField actionStateField = new UDOTableField();
            actionStateField.SetName("ActionState");
            actionStateField.SetDescription("ActionState");
            actionStateField.SetType(BoFieldTypes.db_Alpha);
            // State, status and type each take up to 20 characters, and no valid values are listed
            // for them, unlike the coded fields of the storage unit line table.
            actionStateField.SetEditSize(20);
            fieldList.Add(actionStateField);

            IUDOField actionStatusField = new UDOTableField();
            actionStatusField.SetName("ActionStatus");
            actionStatusField.SetDescription("ActionStatus");
            actionStatusField.SetType(BoFieldTypes.db_Alpha);
            actionStatusField.SetEditSize(20);
            fieldList.Add(actionStatusField);

            IUDOField actionTypeField = new UDOTableField();
            actionTypeField.SetName("ActionType");
            actionTypeField.SetDescription("ActionType");
            actionTypeField.SetType(BoFieldTypes.db_Alpha);
            actionTypeField.SetEditSize(20);
            fieldList.Add(actionTypeField);

            IUDOField whsField = new UDOTableField();
            whsField.SetName("Whs");
            whsField.SetDescription("Warehouse");
            whsField.SetType(BoFieldTypes.db_Alpha);
            whsField.SetEditSize(50);
            fieldList.Add(whsField);

            IUDOField binAbsField = new UDOTableField();
            binAbsField.SetName("BinAbs");
            binAbsField.SetDescription("Bin Abs Entry");
            binAbsField.SetType(BoFieldTypes.db_Numeric);
            // The bin is stored as a number in BinAbs, next to the warehouse held as text in Whs.
            binAbsField.SetEditSize(10);
            fieldList.Add(binAbsField);

            IUDOField suCodeField = new UDOTableField();
            suCodeField.SetName("SUCode");
            suCodeField.SetDescription("SU Code");
            suCodeField.SetType(BoFieldTypes.db_Alpha);
            // SUCode shares its 50-character size with NewSUMaster, OldSUMaster and RootSU, so a
            // code held in any one of them fits in the others.
            suCodeField.SetEditSize(50);
            fieldList.Add(suCodeField);

            IUDOField ItemCodeField = new UDOTableField();
            ItemCodeField.SetName("ItemCode");
            ItemCodeField.SetDescription("ItemCode");
            ItemCodeField.SetType(BoFieldTypes.db_Alpha);
            ItemCodeField.SetEditSize(50);
            fieldList.Add(ItemCodeField);

            IUDOField qBaseUnitField = new UDOTableField();
            qBaseUnitField.SetName("QuantityBaseUnit");
            qBaseUnitField.SetDescription("Quantity Base Unit");
            qBaseUnitField.SetType(BoFieldTypes.db_Float);
            // QuantityBaseUnit and MaxQuantityBaseUnit below are defined alike: float type,
            // quantity subtype, edit size 10.
            qBaseUnitField.SetSubType(BoFldSubTypes.st_Quantity);
            qBaseUnitField.SetEditSize(10);
            fieldList.Add(qBaseUnitField);

            IUDOField batchNumberField = new UDOTableField();
            batchNumberField.SetName("BatchNumber");
            batchNumberField.SetDescription("BatchNumber");
            batchNumberField.SetType(BoFieldTypes.db_Alpha);
            // Batch and serial numbers each allow 254 characters, the same size as DistNumber in
            // the storage unit line table.
            batchNumberField.SetEditSize(254);
            fieldList.Add(batchNumberField);

            IUDOField serialNumberField = new UDOTableField();
            serialNumberField.SetName("SerialNumber");
            serialNumberField.SetDescription("SerialNumber");
            serialNumberField.SetType(BoFieldTypes.db_Alpha);
            serialNumberField.SetEditSize(254);
            fieldList.Add(serialNumberField);

            IUDOField absEntryField = new UDOTableField();
            absEntryField.SetName("AbsEntry");
            absEntryField.SetDescription("AbsEntry");
            absEntryField.SetType(BoFieldTypes.db_Numeric);
            absEntryField.SetEditSize(10);
            fieldList.Add(absEntryField);

            IUDOField baseDocEntryField = new UDOTableField();
            baseDocEntryField.SetName("BaseDocEntry");
            baseDocEntryField.SetDescription("BaseDocEntry");
            baseDocEntryField.SetType(BoFieldTypes.db_Numeric);
            baseDocEntryField.SetEditSize(10);
            // AbsEntry, BaseDocEntry, BaseDocLineNum and BaseDocType are all numeric, so a base
            // document's type is stored as a number, not as text.
            fieldList.Add(baseDocEntryField);

            IUDOField baseDocLineNumField = new UDOTableField();
            baseDocLineNumField.SetName("BaseDocLineNum");
            baseDocLineNumField.SetDescription("BaseDocLineNum");
            baseDocLineNumField.SetType(BoFieldTypes.db_Numeric);
            baseDocLineNumField.SetEditSize(10);
            fieldList.Add(baseDocLineNumField);

            IUDOField baseDocTypeField = new UDOTableField();
            baseDocTypeField.SetName("BaseDocType");
            baseDocTypeField.SetDescription("BaseDocType");
            baseDocTypeField.SetType(BoFieldTypes.db_Numeric);
            baseDocTypeField.SetEditSize(10);
            fieldList.Add(baseDocTypeField);

            IUDOField pickerField = new UDOTableField();
            pickerField.SetName("Picker");
            pickerField.SetDescription("Picker");
            pickerField.SetType(BoFieldTypes.db_Alpha);
            // Picker and Courier both take up to 100 characters.
            pickerField.SetEditSize(100);
            fieldList.Add(pickerField);

            IUDOField wmsLineNumField = new UDOTableField();
            wmsLineNumField.SetName("WMSLineNum");
            wmsLineNumField.SetDescription("WMSLineNum");
            wmsLineNumField.SetType(BoFieldTypes.db_Numeric);
            // WMSLineNum is numeric like BaseDocLineNum but kept as its own field.
            wmsLineNumField.SetEditSize(10);
            fieldList.Add(wmsLineNumField);

            IUDOField pickListDateField = new UDOTableField();
            pickListDateField.SetName("PickListDate");
            pickListDateField.SetDescription("PickListDate");
            // The date field gets no edit size.
            pickListDateField.SetType(BoFieldTypes.db_Date);
            fieldList.Add(pickListDateField);

            IUDOField cardCodeField = new UDOTableField();
            cardCodeField.SetName("CardCode");
            cardCodeField.SetDescription("CardCode");
            cardCodeField.SetType(BoFieldTypes.db_Alpha);
            // At 15 characters, CardCode is the narrowest text field in this list.
            cardCodeField.SetEditSize(15);
            fieldList.Add(cardCodeField);

            IUDOField courierField = new UDOTableField();
            courierField.SetName("Courier");
            courierField.SetDescription("Courier");
            courierField.SetType(BoFieldTypes.db_Alpha);
            courierField.SetEditSize(100);
            fieldList.Add(courierField);

            IUDOField MaxQuantityBaseUnitField = new UDOTableField();
            MaxQuantityBaseUnitField.SetName("MaxQuantityBaseUnit");
            MaxQuantityBaseUnitField.SetDescription("Max Quantity Base Unit");
            MaxQuantityBaseUnitField.SetType(BoFieldTypes.db_Float);
            MaxQuantityBaseUnitField.SetSubType(BoFldSubTypes.st_Quantity);
            MaxQuantityBaseUnitField.SetEditSize(10);
            fieldList.Add(MaxQuantityBaseUnitField);

            IUDOField SUMasterField = new UDOTableField();
            SUMasterField.SetName("NewSUMaster");
            SUMasterField.SetDescription("New SU Master");
            SUMasterField.SetType(BoFieldTypes.db_Alpha);
            SUMasterField.SetEditSize(50);
            // NewSUMaster and OldSUMaster sit side by side, so one row can hold both storage unit
            // master codes next to RootSU.
            fieldList.Add(SUMasterField);

            IUDOField SUMasterOldField = new UDOTableField();
            SUMasterOldField.SetName("OldSUMaster");
            SUMasterOldField.SetDescription("Old SU Master");
            SUMasterOldField.SetType(BoFieldTypes.db_Alpha);
            SUMasterOldField.SetEditSize(50);
            fieldList.Add(SUMasterOldField);

            IUDOField RootSU = new UDOTableField();
            RootSU.SetName("RootSU");
            RootSU.SetDescription("Root SU");
            RootSU.SetType(BoFieldTypes.db_Alpha);
            RootSU.SetEditSize(50);
            fieldList.Add(RootSU);

            IUDOField pickAndPackEntryField = new UDOTableField();
            pickAndPackEntryField.SetName("PickAndPackEntry");
            pickAndPackEntryField.SetDescription("PickAndPackEntry");
            pickAndPackEntryField.SetType(BoFieldTypes.db_Numeric);
            pickAndPackEntryField.SetEditSize(10);
            // The pick-and-pack entry and line number are stored as two numeric fields, the same
            // way as the base document entry and line above.
            fieldList.Add(pickAndPackEntryField);

            IUDOField pickAndPackLine = new UDOTableField();
            pickAndPackLine.SetName("PickAndPackLineNum");
            pickAndPackLine.SetDescription("PickAndPackLineNum");
            pickAndPackLine.SetType(BoFieldTypes.db_Numeric);
            pickAndPackLine.SetEditSize(10);
            fieldList.Add(pickAndPackLine);
            return fieldList;
        }

        /// <summary>
        /// No child tables are attached, so this definition is a single table.
        /// </summary>
        protected override void SetChildTables()
        {
        }
        #endregion
    }
}
