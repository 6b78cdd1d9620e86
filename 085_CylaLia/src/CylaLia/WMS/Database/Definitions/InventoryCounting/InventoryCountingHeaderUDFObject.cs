/*
 * Declares an auto-increment user table that stores name/value text pairs for inventory counting
 * headers, together with its archive table. CreateUDOTable builds three text columns and an empty
 * key list and registers the table under its own object code. Each row ties one name and one value
 * to a header through its ICWMSCode column, and no child tables are attached.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.InventoryCounting
{
    [TableInstall]
    public class InventoryCountingHeaderUDFObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OINU";
        public const string HEADER_TABLE_NAME = "CT_WMS_OINU";
        public const string HEADER_TABLE_DESCRIPTION = "WMS IC Header UDFs";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OINU";

        public InventoryCountingHeaderUDFObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();

            // Uses the no-object auto-increment table type instead of the header's master-data
            // type. Even so, it sets the same registration, archive, delete and log options as the
            // header.
            var table = new UDOTable(fieldsForHeaderTable, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION,
                BoUTBTableType.bott_NoObjectAutoIncrement, tableKeys)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES
            };

            return table;
        }

        private List<IUDOTableKey> CreateTableKeys()
        {
            var result = new List<IUDOTableKey>();
            return result;
        }

        /// <summary>
        /// ICWMSCode allows 50 characters. The UDFName and UDFValue columns allow 254 characters
        /// each, so any name or value is stored as text, whatever its original type.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();
            var statusField = new UDOTableField();
            statusField.SetName("ICWMSCode");
            statusField.SetDescription("InventoryCountingWMSCode");
            statusField.SetType(BoFieldTypes.db_Alpha);
            statusField.SetEditSize(50);
            result.Add(statusField);

            var keyField = new UDOTableField();
            keyField.SetName("UDFName");
            keyField.SetDescription("UDFName");
            keyField.SetType(BoFieldTypes.db_Alpha);
            keyField.SetEditSize(254);
            result.Add(keyField);
            
         

            var valueField = new UDOTableField();
            valueField.SetName("UDFValue");
            valueField.SetDescription("UDFValue");
            valueField.SetType(BoFieldTypes.db_Alpha);
            valueField.SetEditSize(254);
            result.Add(valueField);

            return result;
        }

        /// <summary>
        /// Left empty on purpose: this pair table has no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
