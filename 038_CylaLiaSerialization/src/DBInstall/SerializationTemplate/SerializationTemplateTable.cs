/*
 * Describes serialization templates as a master-data user-defined object with an active flag and
 * memo remarks, searchable by code, name and active state. CreateUDOTable passes the header
 * columns, the find columns and a key list from CreateKeys to the UDOTable constructor, then sets
 * the registration codes and permissions. This is the only table in this document whose
 * SetChildTables adds entries. It registers the template pool table and the template attributes
 * table as children.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
namespace CylaLia.Serialization.DBInstall.SerializationTemplate
{
    [TableInstall]
    public class SerializationTemplateTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_SR_Template";
        public const string TABLE_NAME = "CT_SR_OSTM";
        public const string TABLE_DESCRIPTION = "SR Template";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASTM";

        public SerializationTemplateTable(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOFindColumn> findColumnsList = CreateFindColumnsList();

            // This constructor overload also takes the table's key list, which CreateKeys
            // supplies.
            var udoTable = new UDOTable(fieldsForHeaderTable, findColumnsList, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, CreateKeys())
            {
                RegisteredUDOName = SerializationTemplateTable.TABLE_NAME,
                RegisteredUDOCode = SerializationTemplateTable.OBJECT_CODE,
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

            return udoTable;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();

            var udoTableField = new UDOTableField();
            udoTableField.SetName("Active");
            udoTableField.SetDescription("Active");
            udoTableField.SetType(BoFieldTypes.db_Alpha);
            udoTableField.SetEditSize(1);
            udoTableField.ValidValuesMD = new Dictionary<string, string>
            {
                {
                    "Y", "Yes"
                },
                {
                    "N", "No"
                }
            };
            // New templates are active ("Y") unless set otherwise, and only Y or N are accepted.
            udoTableField.DefaultValue = "Y";

            result.Add(udoTableField);

            var udoTableField2 = new UDOTableField();
            udoTableField2.SetName("Remarks");
            udoTableField2.SetDescription("Remarks");
            udoTableField2.SetType(BoFieldTypes.db_Memo);

            result.Add(udoTableField2);

            return result;
        }

        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> res = new List<IUDOFindColumn>();

            var findCol1 = new UDOFindColumn();
            findCol1.SetColumnAlias("Code");
            findCol1.SetColumnDescription("Template Code");
            res.Add(findCol1);

            var findCol2 = new UDOFindColumn();
            findCol2.SetColumnAlias("Name");
            findCol2.SetColumnDescription("Template Name");
            res.Add(findCol2);

            var findCol3 = new UDOFindColumn();
            findCol3.SetColumnAlias("U_Active");
            findCol3.SetColumnDescription("Active");
            res.Add(findCol3);

            return res;
        }

        /// <summary>
        /// Returns an empty list, so no additional keys are defined for the template table.
        /// </summary>
        private List<IUDOTableKey> CreateKeys()
        {
            return new List<IUDOTableKey>();
        }

        /// <summary>
        /// Adds the simple class names, not namespace-qualified ones, in this order: the pool table
        /// first, then the attributes table.
        /// </summary>
        protected override void SetChildTables()
        {
            ChildTablesClasses.AddRange(new[]
                                        {typeof (SerializationTemplatePoolTable).Name, typeof (SerializationTemplateAttributesTable).Name});
        }
    }
}
