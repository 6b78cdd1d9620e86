/*
 * Describes the CT_WMS_OVDA master-data table for dispatch control rows. CreateUDOTable takes nine
 * field definitions from CreateFieldsForHeaderTable and an empty key list from CreateTableKeys. It
 * combines them with the class constants into one UDOTable that has archiving, deletion and
 * logging enabled. The fields pair a delivery document entry and line number with a batch or
 * serial number, a storage unit code, a manage type, and document and check quantities. Two
 * one-character header and status columns complete the set. SetChildTables attaches no child
 * table.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.DI.Setup;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.DispatchControl
{
    [TableInstall]
    public class DispatchControlObject : UDOManager
    {
        /// <summary>
        /// CT_WMS_OVDA - CT_WMS_OVDA
        /// </summary>
        public const string OBJECT_CODE = @"CT_WMS_OVDA";
        /// <summary>
        /// CT_WMS_OVDA
        /// </summary>
        public const string HEADER_TABLE_NAME = @"CT_WMS_OVDA";
        /// <summary>
        /// Dispatch Control
        /// </summary>
        public const string HEADER_TABLE_DESCRIPTION = @"Dispatch Control";
        /// <summary>
        /// Archive name is the header table name with an A prefix: A + CT_WMS_OVDA.
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OVDA";

        /// <inheritdoc />
        public DispatchControlObject(BaseLayer.Connection.IDIConnection connection) : base(connection)
        {
        }

        /// <inheritdoc />
        protected override void SetChildTables()
        {
        }

        /// <inheritdoc />
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> fields = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();
            // The keys argument is the empty list from CreateTableKeys, so this definition
            // declares no unique index and does not itself block two rows for the same delivery
            // line.
            IUDOTable definition = new UDOTable(udoFields: fields,
              name: HEADER_TABLE_NAME, description: HEADER_TABLE_DESCRIPTION, type: BoUTBTableType.bott_MasterData, keys: tableKeys)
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
        /// Create &amp; Return Creation &amp; Update Fields for Header Table
        /// </summary>
        /// <returns></returns>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fields = new List<IUDOField>();
            IUDOField currField = new UDOTableField();
            // DocBaseEntry is stored as 30-character text rather than a number, so values sort and
            // compare as strings: "10" comes before "9".
            currField.SetName("DocBaseEntry");
            currField.SetDescription("Delivery Doc Entry");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(30);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("Header");
            currField.SetDescription("Status Header");
            currField.SetType(BoFieldTypes.db_Alpha);
            // Header and Status each hold one character, and no valid-values list is set, so this
            // definition accepts any single character in either.
            currField.SetEditSize(1);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("Status");
            currField.SetDescription("Status Finish");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(1);
            fields.Add(currField);

            currField = new UDOTableField();
            // LineNum is also text, limited to 5 characters, so line numbers up to 99999 fit.
            currField.SetName("LineNum");
            currField.SetDescription("Delivery Line Num");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(5);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("Type");
            currField.SetDescription("Manage Type");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(10);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("DistNumber");
            currField.SetDescription("Batch or Serial Number");
            currField.SetType(BoFieldTypes.db_Alpha);
            // DistNumber takes up to 254 characters and holds either a batch or a serial number in
            // the same column.
            currField.SetEditSize(254);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("DocQty");
            currField.SetDescription("Document Quantity");
            currField.SetType(BoFieldTypes.db_Float);
            // DocQty and CheckQty share the float type, quantity subtype and edit size 11, so both
            // hold values in the same form.
            currField.SetSubType(BoFldSubTypes.st_Quantity);
            currField.SetEditSize(11);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("CheckQty");
            currField.SetDescription("Check Quantity");
            currField.SetType(BoFieldTypes.db_Float);
            currField.SetSubType(BoFldSubTypes.st_Quantity);
            currField.SetEditSize(11);
            fields.Add(currField);

            currField = new UDOTableField();
            currField.SetName("SUCode");
            currField.SetDescription("Storage Unit Code");
            currField.SetType(BoFieldTypes.db_Alpha);
            currField.SetEditSize(30);
            fields.Add(currField);

            return fields;
        }
        /// <summary>
        /// Create Table Keys
        /// </summary>
        /// <returns></returns>
        private List<IUDOTableKey> CreateTableKeys()
        {
            // Returns an empty list; CreateUDOTable passes it straight through as the keys
            // argument.
            List<IUDOTableKey> keys = new List<IUDOTableKey>();
            return keys;
        }
    }
}
