/*
 * Defines the CT_WMS_INC1 table for inventory counting lines, typed as a no-object auto-increment
 * table with archiving, deletion and logging enabled. CreateUDOTable first collects seventeen
 * field definitions from CreateFieldsForHeaderTable and an empty key list from CreateTableKeys. It
 * then passes both, with the class constants, to one UDOTable. Each row carries an employee id and
 * a quantity plus a catch-weight quantity. It also holds warehouse, bin and storage unit codes,
 * item code and revision, and batch and serial numbers with three dates. An
 * InventoryCountingWMSCode text and an UpdatedInSAP digit complete the row. SetChildTables adds
 * nothing.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.DI.Setup;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.InventoryCounting
{
    [TableInstall]
    public class InventoryCountingLineObject : UDOManager
    {
        /// <summary>
        /// CT_WMS_INC1 - CT_WMS_INC1
        /// </summary>
        public const string OBJECT_CODE = @"CT_WMS_INC1";
        /// <summary>
        /// CT_WMS_INC1
        /// </summary>
        public const string HEADER_TABLE_NAME = @"CT_WMS_INC1";
        /// <summary>
        /// WMS Inventory Counting Line
        /// </summary>
        public const string HEADER_TABLE_DESCRIPTION = @"WMS Inventory Counting Line";
        /// <summary>
        /// Archive name is the header table name with an A prefix: A + CT_WMS_INC1.
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_INC1";

        /// <inheritdoc />
        public InventoryCountingLineObject(BaseLayer.Connection.IDIConnection connection) : base(connection)
        {
        }

        /// <inheritdoc />
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> fields = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();
            // The table type is no-object auto-increment, unlike the master-data types used by the
            // other definitions here. The empty key list declares no unique index, so two rows for
            // the same item and bin are not blocked by this definition.
            IUDOTable definition = new UDOTable(udoFields: fields,
              name: HEADER_TABLE_NAME, description: HEADER_TABLE_DESCRIPTION, type: BoUTBTableType.bott_NoObjectAutoIncrement, keys: tableKeys)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES
            };

            return definition;
        }

        /// <summary>
        /// Create Table Keys
        /// </summary>
        /// <returns></returns>
        private List<IUDOTableKey> CreateTableKeys()
        {
            // Returns an empty list; CreateUDOTable passes it through as the keys argument.
            List<IUDOTableKey> keys = new List<IUDOTableKey>();
            return keys;
        }

        /// <summary>
        /// Create &amp; Return Creation &amp; Update Fields for Header Table
        /// </summary>
        /// <returns></returns>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fields = new List<IUDOField>();
            IUDOField currField = new UDOTableField();
            currField.SetName("EmplID");
            currField.SetDescription("Employee Id");
            // EmplID is numeric with edit size 10, so ids of up to ten digits fit.
            currField.SetType(BoFieldTypes.db_Numeric);
            currField.SetEditSize(10);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("Quantity");
            currField.SetDescription("Quantity");
            currField.SetType(BoFieldTypes.db_Float);
            // Quantity uses the float type, quantity subtype and edit size 11, the same setup as
            // CatchWeightQuantity further down.
            currField.SetSubType(BoFldSubTypes.st_Quantity);
            currField.SetEditSize(11);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("Whs");
            currField.SetDescription("Warehouse");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            // BinAbs is stored as 50-character text, so values compare as strings: "12" sorts
            // before "9".
            currField.SetName("BinAbs");
            currField.SetDescription("BinAbs");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("SUCode");
            currField.SetDescription("SUCode");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("ItemCode");
            currField.SetDescription("ItemCode");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("Revision");
            currField.SetDescription("Revision");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            // The three date fields, AddmisionDate, ExpiryDate and ManufactureDate, get no
            // SetEditSize call, unlike the text fields.
            currField.SetName("AddmisionDate");
            currField.SetDescription("AddmisionDate");
            currField.SetType(BoFieldTypes.db_Date);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("BatchNumber");
            currField.SetDescription("BatchNumber");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("ExpiryDate");
            currField.SetDescription("ExpiryDate");
            currField.SetType(BoFieldTypes.db_Date);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("InternalSerialNumber");
            currField.SetDescription("InternalSerialNumber");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("ManufactureDate");
            currField.SetDescription("ManufactureDate");
            currField.SetType(BoFieldTypes.db_Date);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("ManufacturerSerialNumber");
            currField.SetDescription("ManufacturerSerialNumber");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("CatchWeightQuantity");
            currField.SetDescription("CatchWeightQuantity");
            currField.SetType(BoFieldTypes.db_Float);
            // Configured exactly like Quantity, so the two quantities are stored in the same form.
            currField.SetSubType(BoFldSubTypes.st_Quantity);
            currField.SetEditSize(11);
            fields.Add(currField);

            currField = new UDOTableField();
            // InventoryCountingWMSCode is free text of up to 50 characters with no key over it.
            currField.SetName("InventoryCountingWMSCode");
            currField.SetDescription("InventoryCountingWMSCode");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("UpdatedInSAP");
            currField.SetDescription("UpdatedInSAP");
            // UpdatedInSAP is numeric with edit size 1, so it holds a single digit such as 0 or 1,
            // and no valid-values list limits it further.
            currField.SetType(BoFieldTypes.db_Numeric);
            currField.SetEditSize(1);
            fields.Add(currField);

            currField = new UDOTableField();
            // MasterSuCode is a second 50-character storage unit column alongside SUCode.
            currField.SetName("MasterSuCode");
            currField.SetDescription("MasterSuCode");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(50);
            fields.Add(currField);

            return fields;
        }

        /// <inheritdoc />
        protected override void SetChildTables()
        {
        }
    }
}
