/*
 * Declares the inventory counting header as a registered master-data user table, together with its
 * archive table and its allowed operations. CreateUDOTable gathers the column list and an empty
 * key list and wraps them in one UDOTable description. SetChildTables links the header to two line
 * tables by class name. The two Y/N flag columns, the date and time columns and the employee
 * columns together make up the header's own data.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.InventoryCounting
{
    [TableInstall]
    public class InventoryCountingHeaderObject : UDOManager
    {
        /// <summary>
        /// The object code and the header table name are the same string, and the archive table
        /// name is that string with an "A" prefix.
        /// </summary>
        public const string OBJECT_CODE = "CT_WMS_OINC";
        public const string HEADER_TABLE_NAME = "CT_WMS_OINC";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Inventory Counting Header";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OINC";

        public InventoryCountingHeaderObject(IDIConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Builds the column list first and the key list second, then passes both to UDOTable as a
        /// master-data table. Archiving, deleting and logging are all switched on here.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            var fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();

            var table = new UDOTable(fieldsForHeaderTable, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION,
                BoUTBTableType.bott_MasterData, tableKeys)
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

        /// <summary>
        /// Returns a new empty list, so the header table is created with no key definitions.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            var result = new List<IUDOTableKey>();
            return result;
        }

        /// <summary>
        /// Builds the header columns in a fixed order, and each column is added to the list only
        /// once it is fully configured.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();
            var statusField = new UDOTableField();
            statusField.SetName("Status");
            statusField.SetDescription("Status");
            statusField.SetType(BoFieldTypes.db_Alpha);
            statusField.SetEditSize(50);
            result.Add(statusField);

            var countDateField = new UDOTableField();
            countDateField.SetName("CountDate");
            countDateField.SetDescription("Counting Date");
            countDateField.SetType(BoFieldTypes.db_Date);
            result.Add(countDateField);
            var countTimeField = new UDOTableField();
            countTimeField.SetName("CountTime");
            countTimeField.SetDescription("Counting Time");
            // The counting time is a date-typed column narrowed to a time subtype, so the date and
            // the time of a count sit in two separate columns.
            countTimeField.SetType(BoFieldTypes.db_Date);
            countTimeField.SetSubType(BoFldSubTypes.st_Time);
            result.Add(countTimeField);

            var multiCounters = new UDOTableField();
            multiCounters.SetName("MultiCounters");
            multiCounters.SetDescription("Multiple counters");
            multiCounters.SetType(BoFieldTypes.db_Alpha);
            multiCounters.SetEditSize(1);
            // The edit size of 1 holds exactly the single-letter codes Y and N, which are the only
            // values offered.
            multiCounters.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            result.Add(multiCounters);

            var defaultEmployee = new UDOTableField();
            defaultEmployee.SetName("DefaultEmployee");
            defaultEmployee.SetDescription("Default Employee");
            // The default employee is stored as a number of up to 11 digits, while the next text
            // column holds the employee's name.
            defaultEmployee.SetType(BoFieldTypes.db_Numeric);
            defaultEmployee.SetEditSize(11);
            result.Add(defaultEmployee);

            var restrictedAccess = new UDOTableField();
            restrictedAccess.SetName("RestrictedAccess");
            restrictedAccess.SetDescription("Restricted Access");
            restrictedAccess.SetType(BoFieldTypes.db_Alpha);
            restrictedAccess.SetEditSize(1);
            restrictedAccess.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            result.Add(restrictedAccess);

            var barCodeGenerator = new UDOTableField();
            // The column defined here is DefEmployeeName, a 254-character text column, whatever
            // the local variable is called.
            barCodeGenerator.SetName("DefEmployeeName");
            barCodeGenerator.SetDescription("DefEmployeeName");
            barCodeGenerator.SetType(BoFieldTypes.db_Alpha);
            barCodeGenerator.SetEditSize(254);
            result.Add(barCodeGenerator);

            var remarks = new UDOTableField();
            remarks.SetName("Remarks");
            remarks.SetDescription("Remarks");
            remarks.SetType(BoFieldTypes.db_Alpha);
            remarks.SetEditSize(254);
            result.Add(remarks);

            return result;
        }

        protected override void SetChildTables()
        {
            // The child tables are listed as plain class-name strings, not type references, so
            // renaming InventoryCountingMultipleCounters or the other class would not be caught by
            // the compiler.
            ChildTablesClasses.AddRange(new[] { "InventoryCountingItemsDefinition", "InventoryCountingMultipleCounters" });
        }
    }
}
