/*
 * Defines the master-data header table and registered object for barcode decoders, with two
 * one-digit numeric flags on each record. CreateUDOTable combines the columns from
 * CreateFieldsForHeaderTable with an empty key list and enables archiving, deletion and logging.
 * It uses one constant for the table name, the registered name and the registered code.
 * SetChildTables lists the rule and variable objects as children, and the rule object is defined
 * as a master-data-lines table.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WMS.Database.Services;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.WMS.Database.Definitions.Barcoder
{
    [TableInstall]
    public class BarcodeDecoderHeaderObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OBAR";

        public const string HEADER_TABLE_NAME = "CT_WMS_OBAR";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Barcode Decoder";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OBAR";

        public BarcodeDecoderHeaderObject(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> HeaderTableFields = CreateFieldsForHeaderTable();
            List<IUDOTableKey> TableKeys = CreateTableKeys();

            return new UDOTable(HeaderTableFields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, TableKeys)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES
            };
        }

        private List<IUDOTableKey> CreateTableKeys()
        {
            List<IUDOTableKey> TableKeys = new List<IUDOTableKey>() { };

            return TableKeys;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> HeaderTableFields = new List<IUDOField>();

            IUDOField Enabled = new UDOTableField();
            Enabled.SetName("Enabled");
            Enabled.SetDescription("Enabled");
            Enabled.SetType(BoFieldTypes.db_Numeric);
            // Edit size 1 limits the flag to a single digit; UseGs1Decoder below is built the same
            // way.
            Enabled.SetEditSize(1);
            HeaderTableFields.Add(Enabled);
            IUDOField UseGs1Decoder = new UDOTableField();
            UseGs1Decoder.SetName("UseGs1Decoder");
            UseGs1Decoder.SetDescription("UseGs1Decoder");
            UseGs1Decoder.SetType(BoFieldTypes.db_Numeric);
            UseGs1Decoder.SetEditSize(1);
            HeaderTableFields.Add(UseGs1Decoder);

            return HeaderTableFields;
        }

        protected override void SetChildTables()
        {
            // Children are named by string rather than by type, so the compiler will not catch a
            // rename of either class here; this first entry matches BarcodeDecoderRuleObject.
            ChildTablesClasses.Add("BarcodeDecoderRuleObject");
            ChildTablesClasses.Add("BarcodeDecoderVariableObject");
        }
    }
}
