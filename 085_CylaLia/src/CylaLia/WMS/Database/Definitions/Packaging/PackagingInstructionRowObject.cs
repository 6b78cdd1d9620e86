using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.Packaging
{
    /// <summary>
    /// Rows (layers) of a packaging instruction: the fields that 087's PacakgingInstructionRowModel writes.
    /// (U_LineNum is the one Core2 adds to every lines table.)
    /// </summary>
    [TableInstall]
    public class PackagingInstructionRowObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_PKI1";
        public const string HEADER_TABLE_NAME = "CT_WMS_PKI1";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Packaging Instruction Rows";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_PKI1";

        public PackagingInstructionRowObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // IsSU, ContainerId, PackRule and Description repeat the header's fields with the same
            // types and sizes. Layer is numeric and Count is a quantity.
            var fields = new List<IUDOField>
            {
                PackagingInstructionObject.Field("Layer", "Layer", BoFieldTypes.db_Numeric, 10),
                PackagingInstructionObject.Field("Count", "Count", BoFieldTypes.db_Float, 0, BoFldSubTypes.st_Quantity),
                PackagingInstructionObject.Field("IsSU", "Is SU", BoFieldTypes.db_Alpha, 1),
                PackagingInstructionObject.Field("ContainerId", "Container Id", BoFieldTypes.db_Alpha, 50),
                PackagingInstructionObject.Field("OnDocument", "On Document", BoFieldTypes.db_Alpha, 1),
                PackagingInstructionObject.Field("PackRule", "Pack Rule", BoFieldTypes.db_Alpha, 2),
                PackagingInstructionObject.Field("Description", "Description", BoFieldTypes.db_Alpha, 100)
            };
            // bott_MasterDataLines makes this the lines table under the bott_MasterData header.
            // The header links it by name in its SetChildTables.
            return new UDOTable(fields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterDataLines, new List<IUDOTableKey>())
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
        /// Rows have no child tables of their own.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
