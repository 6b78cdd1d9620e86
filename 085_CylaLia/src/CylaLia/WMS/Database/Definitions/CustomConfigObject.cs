/*
 * Defines the storage for a key/value configuration store registered under the object code
 * CT_WMS_OCCT. CreateUDOTable builds the table from two private helpers: one supplies the Key and
 * Value fields and the other the unique key on Key. It then sets the archive table, the registered
 * name and code, and the archive, delete and log flags.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions
{
    [TableInstall()]
    public class CustomConfigObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_OCCT";
        public const string HEADER_TABLE_NAME = "CT_WMS_OCCT";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Custom Config Table";
        public const string ARCHIVE_TABLE_NAME = "CT_WMS_ACCT";

        public CustomConfigObject(IDIConnection connection) : base(connection)
        {
        }

        protected override void SetChildTables()
        {
        }
        protected override IUDOTable CreateUDOTable()
        {
            var fields = CreateFieldsForHeaderTable();
            var tableKeys = CreateTableKeys();
            // HEADER_TABLE_NAME and OBJECT_CODE hold the same text, so the table, the registered
            // name and the registered code set below all read CT_WMS_OCCT.
            var udoTable = new UDOTable(fields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, tableKeys);
            udoTable.ArchiveTableName = ARCHIVE_TABLE_NAME;


            udoTable.RegisteredUDOName = OBJECT_CODE;
            udoTable.RegisteredUDOCode = OBJECT_CODE;
            udoTable.CanArchive = BoYesNoEnum.tYES;
            udoTable.CanDelete = BoYesNoEnum.tYES;
            udoTable.CanLog = BoYesNoEnum.tYES;
         
            return udoTable;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var udoFields = new List<IUDOField>();

            IUDOField customConfigNameField = new UDOTableField();
            customConfigNameField.SetName("Key");
            customConfigNameField.SetDescription("Key");
            customConfigNameField.SetType(BoFieldTypes.db_Alpha);
            // Keys are capped at 150 characters, and the unique key built below rests on this
            // column.
            customConfigNameField.SetEditSize(150);
            udoFields.Add(customConfigNameField);

            IUDOField customConfigValueField = new UDOTableField();
            customConfigValueField.SetName("Value");
            customConfigValueField.SetDescription("Value");
            // No edit size is set for the memo value, unlike the 150 set for Key.
            customConfigValueField.SetType(BoFieldTypes.db_Memo);
            udoFields.Add(customConfigValueField);

            return udoFields;
        }

        private List<IUDOTableKey> CreateTableKeys()
        {
            var tableKeys = new List<IUDOTableKey>();

            IUDOTableKey pk = new UDOTableKey("Key", OBJECT_CODE, new string[] { "Key" });
            // With Unique set to yes, two rows with the same Key cannot both exist, so each key
            // maps to at most one value.
            pk.Unique = BoYesNoEnum.tYES;
            tableKeys.Add(pk);

            return tableKeys;
        }
    }
}
