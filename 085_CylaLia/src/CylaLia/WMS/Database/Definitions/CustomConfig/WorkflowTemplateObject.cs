/*
 * Defines the CT_WMS_OWTT master-data table and how it is registered. CreateUDOTable gathers three
 * fields from CreateFieldsForHeaderTable and one key from CreateTableKeys. It wraps both in a
 * single UDOTable together with the name, description, archive table and flags held in the class
 * constants. The unique key over TemplateName and Key lets each template store a given key only
 * once. SetChildTables adds nothing.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.DI.Setup;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.CustomConfig
{
    [TableInstall]
    public class WorkflowTemplateObject : UDOManager
    {
        /// <summary>
        /// Object code &amp; table name : CT_WMS_OWTT
        /// </summary>
        public const string OBJECT_CODE = @"CT_WMS_OWTT";
        /// <summary>
        /// CT_WMS_OWTT
        /// </summary>
        public const string HEADER_TABLE_NAME = @"CT_WMS_OWTT";
        /// <summary>
        /// Header Table Description : WMS Workflow Template Table
        /// </summary>
        public const string HEADER_TABLE_DESCRIPTION = @"WMS Workflow Template Table";
        /// <summary>
        /// Passed as ArchiveTableName in CreateUDOTable; it is a separate name from the header
        /// table.
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "CT_WMS_AWTT";
        public WorkflowTemplateObject(BaseLayer.Connection.IDIConnection connection) : base(connection)
        {
        }

        /// <inheritdoc />
        protected override void SetChildTables()
        {
        }

        /// <inheritdoc />
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> fields = CreateFieldsForHeaderTable();
            List<IUDOTableKey> tableKeys = CreateTableKeys();
            // OBJECT_CODE is used for the registered name and the registered code, and equals
            // HEADER_TABLE_NAME, so changing the constant changes all of them together; archive,
            // delete and log are all switched on.
            IUDOTable definition = new UDOTable(udoFields: fields,
              name: HEADER_TABLE_NAME, description: HEADER_TABLE_DESCRIPTION, type: BoUTBTableType.bott_MasterData, keys: tableKeys)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES
            };
            return definition;
        }

        /// <summary>
        /// Create &amp; Return Creation &amp; Update Fields for Header Table
        /// </summary>
        /// <returns></returns>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fields = new List<IUDOField>();
            // One variable is reused for every field, but each assignment creates a new
            // UDOTableField, so reassigning it after Add leaves the field already in the list
            // untouched.
            IUDOField reservationNumber = new UDOTableField();
            reservationNumber.SetName("TemplateName");
            reservationNumber.SetDescription("TemplateName");
            reservationNumber.SetType(BoFieldTypes.db_Alpha);
            // TemplateName and Key are both 150-character alpha fields; the unique key below is
            // built from this pair.
            reservationNumber.SetEditSize(150);
            fields.Add(reservationNumber);

            reservationNumber = new UDOTableField();
            reservationNumber.SetName("Key");
            reservationNumber.SetDescription("Key");
            reservationNumber.SetType(BoFieldTypes.db_Alpha);
            reservationNumber.SetEditSize(150);
            fields.Add(reservationNumber);

            reservationNumber = new UDOTableField();
            reservationNumber.SetName("Value");
            reservationNumber.SetDescription("Value");
            // Value is typed as memo and gets no SetEditSize call, unlike the two alpha fields
            // above.
            reservationNumber.SetType(BoFieldTypes.db_Memo);
            fields.Add(reservationNumber);

            return fields;
        }

        /// <summary>
        /// Create Table Keys
        /// </summary>
        /// <returns></returns>
        private List<IUDOTableKey> CreateTableKeys()
        {
            List<IUDOTableKey> keys = new List<IUDOTableKey>();

            // The key spans TemplateName and Key, so with Unique set the pair (Picking, Timeout)
            // may appear once while (Packing, Timeout) is still allowed; the table name argument
            // is a literal equal to HEADER_TABLE_NAME, so a rename must change both.
            var key = new UDOTableKey("Key", "CT_WMS_OWTT", new string[]{"TemplateName", "Key"});
            key.Unique = BoYesNoEnum.tYES;
            keys.Add(key);
            return keys;
        }
    }
}
