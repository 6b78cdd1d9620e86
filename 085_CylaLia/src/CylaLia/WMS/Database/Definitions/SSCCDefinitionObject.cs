using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.WMS.Database.Definitions.Packaging;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions
{
    /// <summary>
    /// The SSCC definition (master data): the GS1 extension digit, company prefix and serial reference that
    /// InstallDbService seeds (one row, Code 1 padded to 30) through the object's general service, and 086's SSCCTools
    /// reads (also by business partner, U_CardCode); the procedure CT_WMS_SSCCGenerator builds the SSCC from it.
    /// </summary>
    [TableInstall]
    public class SSCCDefinitionObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_SSCC";
        public const string HEADER_TABLE_NAME = "CT_WMS_SSCC";
        public const string HEADER_TABLE_DESCRIPTION = "WMS SSCC Definition";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_SSCC";

        public SSCCDefinitionObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // The lengths of SSCCTools' rules: an extension digit, a company prefix of 7-10 digits and a serial
            // reference of 6-9, seventeen digits in all.
            var fields = new List<IUDOField>
            {
                PackagingInstructionObject.Field("Extension", "Extension", BoFieldTypes.db_Alpha, 1),
                PackagingInstructionObject.Field("CmpPrefix", "Company Prefix", BoFieldTypes.db_Alpha, 10),
                PackagingInstructionObject.Field("SerialRef", "Serial Reference", BoFieldTypes.db_Alpha, 9),
                PackagingInstructionObject.Field("CardCode", "BP Code", BoFieldTypes.db_Alpha, 15)
            };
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
        }
    }
}
