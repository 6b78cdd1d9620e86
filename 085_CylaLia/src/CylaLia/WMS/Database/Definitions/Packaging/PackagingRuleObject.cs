using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.Packaging
{
    /// <summary>
    /// Packaging rules (master data): which packaging instruction (PackId) applies to a business partner, its
    /// ship-to address, an item and its revision, a warehouse or a bin; the fields of 087's PackagingRulesModel.
    /// </summary>
    [TableInstall]
    public class PackagingRuleObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OPCR";
        public const string HEADER_TABLE_NAME = "CT_WMS_OPCR";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Packaging Rules";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OPCR";

        public PackagingRuleObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // PackId holds a packaging instruction code. Its size of 50 is kept the same as the
            // other code fields. Type and LogBoxes are one-character flags, and Rank is numeric.
            var fields = new List<IUDOField>
            {
                PackagingInstructionObject.Field("CardCode", "BP Code", BoFieldTypes.db_Alpha, 15),
                PackagingInstructionObject.Field("ItemCode", "Item Code", BoFieldTypes.db_Alpha, 50),
                PackagingInstructionObject.Field("Revision", "Revision", BoFieldTypes.db_Alpha, 50),
                PackagingInstructionObject.Field("WhsCode", "Warehouse Code", BoFieldTypes.db_Alpha, 8),
                PackagingInstructionObject.Field("BinCode", "Bin Code", BoFieldTypes.db_Alpha, 228),
                PackagingInstructionObject.Field("CardLocation", "BP Ship-To Address", BoFieldTypes.db_Alpha, 50),
                PackagingInstructionObject.Field("Type", "Type", BoFieldTypes.db_Alpha, 1),
                PackagingInstructionObject.Field("PackId", "Packaging Instruction", BoFieldTypes.db_Alpha, 50),
                PackagingInstructionObject.Field("Rank", "Rank", BoFieldTypes.db_Numeric, 10),
                PackagingInstructionObject.Field("LogBoxes", "Log Boxes", BoFieldTypes.db_Alpha, 1)
            };
            // A stand-alone master data table with no lines. Its archive, delete and log settings
            // are the same as the instruction tables.
            return new UDOTable(fields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, new List<IUDOTableKey>())
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES
            };
        }

        /// <summary>
        /// Rules have no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
