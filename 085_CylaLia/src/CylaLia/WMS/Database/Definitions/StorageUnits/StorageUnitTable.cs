/*
 * Declares the storage unit master-data table, together with its archive table, a single find
 * column and a child line table. CreateUDOTable combines three lists built by helper methods: the
 * columns, an empty key list and the find columns. The columns cover location (warehouse, bin code
 * and bin number), a status code, weights, type, parent unit, SSCC, ten generic attribute columns
 * and customer data. SetChildTables links the header to StorageUnitLineTable by class name.
 */
using System;
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;

namespace CylaLia.WMS.Database.Definitions.StorageUnits
{
    [TableInstall]
    public class StorageUnitTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OSTU";
        public const string HEADER_TABLE_NAME = "CT_WMS_OSTU";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Storage Unit";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OSTU";

        public StorageUnitTable(IDIConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Returns a new empty list, so the table declares no keys.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            var result = new List<IUDOTableKey>();
            return result;
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();
            List<IUDOFindColumn> findColumns = CreateFindColumnsList();

            // Uses the UDOTable overload that also takes find columns, unlike the inventory
            // counting tables. All of archiving, deleting and logging are enabled.
            var table = new UDOTable(fieldsForHeaderTable, findColumns, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION,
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
        /// Offers a single find column, the Code alias, with an empty description string.
        /// </summary>
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            var result = new List<IUDOFindColumn>();

            var code = new UDOFindColumn();
            code.SetColumnAlias("Code");
            code.SetColumnDescription("");
            result.Add(code);

            return result;
        }
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();

            // Code allows 30 characters. Parent below also allows 30, so any unit code fits in a
            // parent reference.
            var code = new UDOTableField();
            code.SetName("Code");
            code.SetDescription("Storage Unit Code");
            code.SetType(BoFieldTypes.db_Alpha);
            code.SetEditSize(30);
            result.Add(code);

            var whsCode = new UDOTableField();
            whsCode.SetName("WhsCode");
            whsCode.SetDescription("Warehouse Code");
            whsCode.SetType(BoFieldTypes.db_Alpha);
            whsCode.SetEditSize(20);
            result.Add(whsCode);

            var binCode = new UDOTableField();
            binCode.SetName("BinCode");
            binCode.SetDescription("Bin Code");
            binCode.SetType(BoFieldTypes.db_Alpha);
            binCode.SetEditSize(228);
            result.Add(binCode);

            // The bin is stored twice: as a 228-character BinCode text column and as a numeric
            // BinAbs column of up to 10 digits.
            var binentry = new UDOTableField();
            binentry.SetName("BinAbs");
            binentry.SetDescription("Bin Abs Entry");
            binentry.SetType(BoFieldTypes.db_Numeric);
            binentry.SetEditSize(10);
            result.Add(binentry);

            var status = new UDOTableField();
            status.SetName("Status");
            status.SetDescription("Storage Unit status");
            status.SetType(BoFieldTypes.db_Alpha);
            status.SetEditSize(2);
            // Six codes are allowed. The longest codes (CR, BL, PR, DR) are two letters, which is
            // exactly what the edit size of 2 holds, so a longer code would need a larger size.
            status.ValidValuesMD = new Dictionary<string, string> { { "O", "Open" }, { "C", "Closed" }, { "CR", "Created" } , { "BL", "Blocked" } , { "PR", "Production" } , { "DR", "Draft" } } ;
            result.Add(status);

            var grossWeight = new UDOTableField();
            grossWeight.SetName("GrossWgt");
            grossWeight.SetDescription("Gross Weight");
            // Both weight columns are float columns with the quantity subtype.
            grossWeight.SetType(BoFieldTypes.db_Float);
            grossWeight.SetSubType(BoFldSubTypes.st_Quantity);
            grossWeight.SetEditSize(10);
            result.Add(grossWeight);

            var netWeight = new UDOTableField();
            netWeight.SetName("NetWgt");
            netWeight.SetDescription("Net Weight");
            netWeight.SetType(BoFieldTypes.db_Float);
            netWeight.SetSubType(BoFldSubTypes.st_Quantity);
            netWeight.SetEditSize(10);
            result.Add(netWeight);

            var type = new UDOTableField();
            type.SetName("Type");
            type.SetDescription("Storage Unit type");
            type.SetType(BoFieldTypes.db_Alpha);
            type.SetEditSize(20);
            result.Add(type);

            var parent = new UDOTableField();
            parent.SetName("Parent");
            parent.SetDescription("Storage Unit Parent");
            parent.SetType(BoFieldTypes.db_Alpha);
            parent.SetEditSize(30);
            result.Add(parent);
            var SSCC = new UDOTableField();
            SSCC.SetName("SSCC");
            SSCC.SetDescription("SSCC");
            SSCC.SetType(BoFieldTypes.db_Alpha);
            // The SSCC column allows 18 characters.
            SSCC.SetEditSize(18);
            result.Add(SSCC);



            // With i running from 1 to 10, the loop adds ten columns, Attribute1 through
            // Attribute10, each holding up to 254 characters. Changing either bound changes which
            // attribute columns exist.
            for (var i = 1; i < 11; i++)
            {
                var att = new UDOTableField();
                att.SetName($"Attribute{i}");
                att.SetDescription($"Attribute{i}");
                att.SetType(BoFieldTypes.db_Alpha);
                att.SetEditSize(254);
                result.Add(att);
            }
            var remark = new UDOTableField();
            remark.SetName($"Remarks");
            remark.SetDescription($"Remarks");
            remark.SetType(BoFieldTypes.db_Alpha);
            remark.SetEditSize(254);
            result.Add(remark);
            var bPPackageNo = new UDOTableField();
            bPPackageNo.SetName($"BPPackageNo");
            bPPackageNo.SetDescription($"Business Partner Package No");
            bPPackageNo.SetType(BoFieldTypes.db_Alpha);
            bPPackageNo.SetEditSize(254);
            result.Add(bPPackageNo);
            // CardCode allows 40 characters, while BPPackageNo and Remarks allow 254 each.
            var cardCode = new UDOTableField();
            cardCode.SetName($"CardCode");
            cardCode.SetDescription($"Customer Code");
            cardCode.SetType(BoFieldTypes.db_Alpha);
            cardCode.SetEditSize(40);
            result.Add(cardCode);

            return result;
        }

        protected override void SetChildTables()
        {
            // Links the child line table by a class-name string, so a rename of that class is not
            // caught by the compiler.
            ChildTablesClasses.Add("StorageUnitLineTable");
        }
    }
}
