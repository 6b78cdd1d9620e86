/*
 * Describes serialization rules as a master-data user-defined object. It has a mandatory numeric
 * position plus item group, item code, revision and template code columns. CreateUDOTable pairs
 * these header columns with a find list that exposes Code, Name and all five header columns. Its
 * permission flags are narrower than those of the other tables in this document: archiving,
 * cancelling, closing and year transfer are off. SetChildTables is empty, so rules have no child
 * tables.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;

namespace CylaLia.Serialization.DBInstall.SerializationRule
{
    [TableInstall]
    public class SerializationRuleTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_SR_Rule";
        public const string TABLE_NAME = "CT_SR_OSRU";
        public const string TABLE_DESCRIPTION = "SR Rules";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASRU";
        public SerializationRuleTable(IDIConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Only default form creation, deleting, finding and logging are enabled.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOFindColumn> findColumnsList = CreateFindColumnsList();
            var udoTable = new UDOTable(fieldsForHeaderTable, findColumnsList, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tNO,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tNO,
                CanCreateDefaultForm = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES,
                CanYearTransfer = BoYesNoEnum.tNO,
                ArchiveTableName = SerializationRuleTable.ARCHIVE_TABLE_NAME
            };

            return udoTable;
        }


        /// <summary>
        /// Every header column from CreateFieldsForHeaderTable appears here under its U_ alias. A
        /// new header column needs a matching entry here to show up in search.
        /// </summary>
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> res = new List<IUDOFindColumn>();

            var findCol1 = new UDOFindColumn();
            findCol1.SetColumnAlias("Code");
            findCol1.SetColumnDescription("Code");
            res.Add(findCol1);

            var findCol2 = new UDOFindColumn();
            findCol2.SetColumnAlias("Name");
            findCol2.SetColumnDescription("Name");
            res.Add(findCol2);

            var findCol3 = new UDOFindColumn();
            findCol3.SetColumnAlias("U_Position");
            findCol3.SetColumnDescription("Position");
            res.Add(findCol3);

            var findCol4 = new UDOFindColumn();
            findCol4.SetColumnAlias("U_ItmsGrpCod");
            findCol4.SetColumnDescription("ItmsGrpCod");
            res.Add(findCol4);


            var findCol5 = new UDOFindColumn();
            findCol5.SetColumnAlias("U_ItemCode");
            findCol5.SetColumnDescription("ItemCode");
            res.Add(findCol5);


            var findCol15 = new UDOFindColumn();
            findCol15.SetColumnAlias("U_Revision");
            findCol15.SetColumnDescription("Revision");
            res.Add(findCol15);


            var findCol4f = new UDOFindColumn();
            findCol4f.SetColumnAlias("U_TemplateCode");
            findCol4f.SetColumnDescription("TemplateCode");
            res.Add(findCol4f);

            return res;
        }

        /// <summary>
        /// Builds five columns, of which only Position is mandatory.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();

            var udoTableField = new UDOTableField();
            udoTableField.SetName("Position");
            udoTableField.SetDescription("Position");
            udoTableField.SetType(BoFieldTypes.db_Numeric);
            udoTableField.SetEditSize(11);
            // A rule cannot be saved without a position.
            udoTableField.Mandatory = BoYesNoEnum.tYES;

            result.Add(udoTableField);

            var udoTableField2 = new UDOTableField();
            udoTableField2.SetName("ItmsGrpCod");
            udoTableField2.SetDescription("Itmems Group Code");
            udoTableField2.SetType(BoFieldTypes.db_Numeric);
            udoTableField2.SetEditSize(11);
            // When no item group is entered, the group column holds -1 instead of staying empty.
            udoTableField2.DefaultValue = "-1";
            result.Add(udoTableField2);


            var udoTableField3 = new UDOTableField();
            udoTableField3.SetName("ItemCode");
            udoTableField3.SetDescription("Item Code");
            udoTableField3.SetType(BoFieldTypes.db_Alpha);
            udoTableField3.SetEditSize(50);

            result.Add(udoTableField3);

            var udoTableField4 = new UDOTableField();
            udoTableField4.SetName("Revision");
            udoTableField4.SetDescription("Revision");
            udoTableField4.SetType(BoFieldTypes.db_Alpha);
            udoTableField4.SetEditSize(50);

            result.Add(udoTableField4);


            var udoTableField6 = new UDOTableField();
            // Holds a template code as text of up to 50 characters, with no valid-value list.
            udoTableField6.SetName("TemplateCode");
            udoTableField6.SetDescription("TemplateCode");
            udoTableField6.SetType(BoFieldTypes.db_Alpha);
            udoTableField6.SetEditSize(50);

            result.Add(udoTableField6);

            return result;
        }

        /// <summary>
        /// Empty, so rules have no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
