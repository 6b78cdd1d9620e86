/*
 * Declares an auto-increment user table that stores name/value text pairs for inventory counting
 * lines, together with its archive table. Like the header pair table, it is registered under its
 * own object code. It also records where each line sits, using columns for the counting code,
 * warehouse, bin, storage unit and item, so that a pair can be matched to a specific counted
 * position. CreateTableKeys returns no keys, and SetChildTables adds no child tables.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.InventoryCounting
{
    [TableInstall]
    public class InventoryCountingLineUDFObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_INU1";
        public const string HEADER_TABLE_NAME = "CT_WMS_INU1";
        public const string HEADER_TABLE_DESCRIPTION = "WMS IC Line UDFs";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_INU1";

        public InventoryCountingLineUDFObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();

            // Same table type and options as the header pair table; only the column set differs.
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
        /// The columns are ICWMSCode, WhsCode, BinAbs, SUCode and ItemCode, each 50-character text,
        /// followed by UDFName and UDFValue, each 254 characters.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();
            var IcWMSCode = new UDOTableField();
            IcWMSCode.SetName("ICWMSCode");
            IcWMSCode.SetDescription("InventoryCountingWMSCode");
            IcWMSCode.SetType(BoFieldTypes.db_Alpha);
            IcWMSCode.SetEditSize(50);
            result.Add(IcWMSCode);


            var WhsCode = new UDOTableField();
            WhsCode.SetName("WhsCode");
            WhsCode.SetDescription("Warehouse");
            WhsCode.SetType(BoFieldTypes.db_Alpha);
            WhsCode.SetEditSize(50);
            result.Add(WhsCode);


            // BinAbs is a 50-character text column here, while StorageUnitTable defines its BinAbs
            // as a numeric column. Comparing the two therefore needs a type conversion.
            var binAbs = new UDOTableField();
            binAbs.SetName("BinAbs");
            binAbs.SetDescription("BinAbs");
            binAbs.SetType(BoFieldTypes.db_Alpha);
            binAbs.SetEditSize(50);
            result.Add(binAbs);

            var suCode = new UDOTableField();
            suCode.SetName("SUCode");
            suCode.SetDescription("SUCode");
            suCode.SetType(BoFieldTypes.db_Alpha);
            suCode.SetEditSize(50);
            result.Add(suCode);


            var itemCode = new UDOTableField();
            itemCode.SetName("ItemCode");
            itemCode.SetDescription("ItemCode");
            itemCode.SetType(BoFieldTypes.db_Alpha);
            itemCode.SetEditSize(50);
            result.Add(itemCode);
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
        /// Left empty: no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
