/*
 * Declares a master-data lines table for the counters of an inventory count, which
 * InventoryCountingHeaderObject lists as a child by this class name. Each row holds a user code
 * and a Y/N Deleted flag. The table is registered under its own object code and given an archive
 * table.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.InventoryCounting
{
    [TableInstall]
    public class InventoryCountingMultipleCounters : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_INC3";
        public const string TABLE_NAME = "CT_WMS_INC3";
        public const string TABLE_DESCRIPTION = "WMS Multiple Counters";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_INC3";

        public InventoryCountingMultipleCounters(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fieldsForTable = CreateFieldsForTable();

            // Calls the UDOTable constructor without a key list. Of the options, only archiving is
            // set, so deleting and logging keep whatever defaults UDOTable gives them.
            var table = new UDOTable(fieldsForTable, TABLE_NAME, TABLE_DESCRIPTION,
                BoUTBTableType.bott_MasterDataLines)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
            };
            return table;
        }

        private List<IUDOField> CreateFieldsForTable()
        {
            var result = new List<IUDOField>();

            var statusField = new UDOTableField();
            statusField.SetName("UserCode");
            statusField.SetDescription("UserCode");
            statusField.SetType(BoFieldTypes.db_Alpha);
            statusField.SetEditSize(100);
            result.Add(statusField);

            var countDateField = new UDOTableField();
            countDateField.SetName("Deleted");
            countDateField.SetDescription("Deleted");
            countDateField.SetType(BoFieldTypes.db_Alpha);
            countDateField.SetEditSize(1);
            // Deleted takes only Y or N, and the edit size of 1 holds exactly one of those
            // letters.
            countDateField.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            result.Add(countDateField);

            return result;
        }

        protected override void SetChildTables()
        {
            //NA
        }
    }
}
