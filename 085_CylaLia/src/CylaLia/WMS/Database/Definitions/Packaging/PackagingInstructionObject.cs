using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.Packaging
{
    /// <summary>
    /// Packaging instructions (master data): the header fields that 087's PackagingInstructionModel writes (its
    /// properties with "U_"); its rows are the child table PackagingInstructionRowObject.
    /// </summary>
    [TableInstall]
    public class PackagingInstructionObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OPKI";
        public const string HEADER_TABLE_NAME = "CT_WMS_OPKI";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Packaging Instructions";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OPKI";

        public PackagingInstructionObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // Names are given without the U_ prefix that the model's properties carry. A size of 0
            // leaves the float quantity field without an edit size.
            var fields = new List<IUDOField>
            {
                Field("IsSU", "Is SU", BoFieldTypes.db_Alpha, 1),
                Field("ContainerId", "Container Id", BoFieldTypes.db_Alpha, 50),
                Field("MaxPackSize", "Max Pack Size", BoFieldTypes.db_Float, 0, BoFldSubTypes.st_Quantity),
                Field("PackRule", "Pack Rule", BoFieldTypes.db_Alpha, 2),
                Field("Description", "Description", BoFieldTypes.db_Alpha, 100)
            };
            // No unique keys are defined. The UDO name and code equal the table name, and
            // archiving, deletion and logging are all enabled.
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

        protected override void SetChildTables()
        {
            // The child is registered by class name as a string, so this must match
            // PackagingInstructionRowObject if that class is renamed.
            ChildTablesClasses.Add("PackagingInstructionRowObject");
        }

        /// <summary>
        /// Shared with the row and rule definitions. SetEditSize is called only for a positive
        /// size, so float fields pass 0.
        /// </summary>
        internal static IUDOField Field(string name, string description, BoFieldTypes type, int size, BoFldSubTypes subType = BoFldSubTypes.st_None)
        {
            IUDOField field = new UDOTableField();
            field.SetName(name);
            field.SetDescription(description);
            field.SetType(type);
            if (size > 0) field.SetEditSize(size);
            field.SetSubType(subType);
            return field;
        }
    }
}
