/*
 * Defines the configuration user-defined object: a master-data table CT_SR_Config that stores
 * key/value pairs, with an archive table and a find list. CreateUDOTable builds the table from two
 * private builders, one for the header fields and one for the find columns, and then sets the
 * object's capabilities. SetChildTables adds nothing, so the object is a single table.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.Serialization.DBInstall.SerializationConfig
{
    class SerializationConfig : UDOManager
    {
        /// <summary>
        /// The object code and the table name share one value, so the object is registered under
        /// the name of its own table.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_Config";
        public const string TABLE_NAME = "CT_SR_Config";
        public const string TABLE_DESCRIPTION = "SR Configuration";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_AConfig";

        public SerializationConfig(BaseLayer.Connection.IDIConnection connection)
            : base(connection)
        { }

        protected override IUDOTable CreateUDOTable()
        {
            var udoFields = CreateFieldsForHeaderTable();
            var udoFindColumns = CreateFindColumnsList();
            // Unlike the document tables, this object is built with a find-column list, and it can
            // create a default form.
            var ret = new UDOTable(udoFields, udoFindColumns, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
            { RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tYES,
                CanCreateDefaultForm = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES,
                CanYearTransfer = BoYesNoEnum.tYES,
                ArchiveTableName = ARCHIVE_TABLE_NAME
            };
            return ret;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var ret = new List<IUDOField>();

            // Key is text limited to 150 characters, while Value is a memo with no edit size, so
            // long values go there.
            IUDOField field = new UDOTableField(); field.SetName("Key"); field.SetDescription("Key"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(150); ret.Add(field);
            field = new UDOTableField(); field.SetName("Value"); field.SetDescription("Value"); field.SetType(BoFieldTypes.db_Memo); ret.Add(field);

            return ret;
        }
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            var ret = new List<IUDOFindColumn>();

            // Code and Name are the table's built-in master-data columns, and U_Key is the Key
            // field above with the prefix user fields carry, so renaming that field also means
            // changing this alias.
            var col = new UDOFindColumn();
            col.SetColumnAlias("Code");
            col.SetColumnDescription("Code");
            ret.Add(col);

            col = new UDOFindColumn();
            col.SetColumnAlias("Name");
            col.SetColumnDescription("PoolName");
            ret.Add(col);

            col = new UDOFindColumn();
            col.SetColumnAlias("U_Key");
            col.SetColumnDescription("Key");
            ret.Add(col);

            return ret;
        }
        protected override void SetChildTables()
        {
        }

    }
}
