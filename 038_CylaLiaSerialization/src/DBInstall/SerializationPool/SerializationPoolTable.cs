/*
 * Describes the serial number pool as a master-data user-defined object with a generated default
 * form, searchable by code, name and type. CreateUDOTable combines the header columns from
 * CreateFieldsForHeaderTable with the search columns from CreateFindColumnsList and sets the
 * registration codes and permissions. Each pool row holds a one-letter type, a memo query and a
 * numeric total. SetChildTables is empty, so there are no child tables.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
namespace CylaLia.Serialization.DBInstall.SerializationPool
{
    [TableInstall]
    internal class SerializationPoolTable : UDOManager
    {
        /// <summary>
        /// The member names match the one-letter codes that the Type column accepts: A for
        /// allocated and G for generated.
        /// </summary>
        public enum PoolType
        {
            A,
            G
        }

        public const string OBJECT_CODE = "CT_SR_Pool";
        public const string TABLE_NAME = "CT_SR_OSPU";
        public const string TABLE_DESCRIPTION = "SR Serial Numbers Pool";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASPU";
        public SerializationPoolTable(IDIConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Only cancelling is disabled, and archived records go to the table named by
        /// ARCHIVE_TABLE_NAME.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> fieldsForHeaderTable = CreateFieldsForHeaderTable();
            List<IUDOFindColumn> findColumnsList = CreateFindColumnsList();
            var udoTable = new UDOTable(fieldsForHeaderTable, findColumnsList, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tYES,
                CanCreateDefaultForm = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES,
                CanYearTransfer = BoYesNoEnum.tYES,
                ArchiveTableName = SerializationPoolTable.ARCHIVE_TABLE_NAME
            };

            return udoTable;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var result = new List<IUDOField>();

            var udoTableField = new UDOTableField();
            udoTableField.SetName("Type");
            udoTableField.SetDescription("Type");
            udoTableField.SetType(BoFieldTypes.db_Alpha);
            udoTableField.SetEditSize(1);
            udoTableField.ValidValuesMD = new Dictionary<string, string>
            {
                {
                    "A", "Allocated"
                },
                {
                    "G", "Generated"
                }
            };
            // A pool row with no type given is stored as generated.
            udoTableField.DefaultValue = "G";

            result.Add(udoTableField);

            var udoTableField2 = new UDOTableField();
            // No edit size is set for this memo column, unlike the alpha and numeric columns.
            udoTableField2.SetName("Query");
            udoTableField2.SetDescription("Query");
            udoTableField2.SetType(BoFieldTypes.db_Memo);

            result.Add(udoTableField2);

            var udoTableField3 = new UDOTableField();
            udoTableField3.SetName("Total");
            udoTableField3.SetDescription("Total");
            udoTableField3.SetType(BoFieldTypes.db_Numeric);
            udoTableField3.SetEditSize(11);

            result.Add(udoTableField3);

            return result;
        }

        /// <summary>
        /// Code and Name are referenced directly, while the Type column is referenced through its
        /// U_ alias, the prefix user columns carry in the table.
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
            // The Name column is shown in search under the label PoolName.
            findCol2.SetColumnDescription("PoolName");
            res.Add(findCol2);

            var findCol3 = new UDOFindColumn();
            findCol3.SetColumnAlias("U_Type");
            findCol3.SetColumnDescription("Type");
            res.Add(findCol3);

            return res;
        }

        /// <summary>
        /// Empty, so the pool object has no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
