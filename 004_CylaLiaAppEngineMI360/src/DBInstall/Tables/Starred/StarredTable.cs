/*
 * Declares the Starred table as a user-defined object. CreateUDOTable combines the header fields
 * from CreateFieldsForHeaderTable and the unique key from CreateKeys into one UDOTable registered
 * under OBJECT_CODE, filling the UDOManager hooks it overrides. The table has no child tables, so
 * SetChildTables is empty. The public constants are used by IStarred's attribute, and Starred and
 * Info repeat the same code and table name as literals, so all of them must be changed together.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MI360.DBInstall.Tables.Starred
{
    [TableInstall]
    public class StarredTable : UDOManager
    {
        /// <summary>
        /// Info.CreateObject and ImplementObject match on this code, and Starred's constructor sets
        /// the same literal as its UDOCode.
        /// </summary>
        public const string OBJECT_CODE = "CT_MI_StarredTable";
        public const string TABLE_NAME = "CT_MI_OMOS";
        /// <summary>
        /// Archived rows go to this table; it is wired in through ArchiveTableName because
        /// CanArchive is enabled.
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "CT_MI_AMOS";
        public const string TABLE_DESCRIPTION = "Starred Table";

        /// <summary>
        /// The connection is only passed to the UDOManager base; this class keeps no state of its
        /// own beyond the constants.
        /// </summary>
        public StarredTable(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> udoFields = CreateFieldsForHeaderTable();
            // A master-data table (its rows are keyed by Code, as Starred and the controllers read them) with the
            // keys from CreateKeys, so uniqueness is enforced by the database and not only by the business object.
            UDOTable udoTable = new UDOTable(udoFields, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, CreateKeys())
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
                ArchiveTableName = ARCHIVE_TABLE_NAME
            };

            return udoTable;
        }

        /// <summary>
        /// Returns seven header fields in declaration order. Each one gets a name, description,
        /// type and edit size, and only Type also gets a fixed list of valid values.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            var fields = new List<IUDOField>();

            // The three numeric code fields, each with edit size 11, back the int properties
            // U_MainOrderCode, U_TaskCode and U_CheckpointCode on the bean.
            var UDOTableField_MainOrderCode = new UDOTableField();
            UDOTableField_MainOrderCode.SetName("MainOrderCode");
            UDOTableField_MainOrderCode.SetDescription("MainOrder DocEntry");
            UDOTableField_MainOrderCode.SetType(BoFieldTypes.db_Numeric);
            UDOTableField_MainOrderCode.SetEditSize(11);
            fields.Add(UDOTableField_MainOrderCode);

            var UDOTableField_TaskCode = new UDOTableField();
            UDOTableField_TaskCode.SetName("TaskCode");
            UDOTableField_TaskCode.SetDescription("Task Code");
            UDOTableField_TaskCode.SetType(BoFieldTypes.db_Numeric);
            UDOTableField_TaskCode.SetEditSize(11);
            fields.Add(UDOTableField_TaskCode);

            var UDOTableField_CheckpointCode = new UDOTableField();
            UDOTableField_CheckpointCode.SetName("CheckpointCode");
            UDOTableField_CheckpointCode.SetDescription("Checkpoint Code");
            UDOTableField_CheckpointCode.SetType(BoFieldTypes.db_Numeric);
            UDOTableField_CheckpointCode.SetEditSize(11);
            fields.Add(UDOTableField_CheckpointCode);

            // Type holds a single character, so an edit size of 1 fits exactly. The keys M, T and
            // C must match the letters that the StarredType EnumType attribute pairs with 1, 2 and
            // 3.
            var UDOTableField_Type = new UDOTableField();
            UDOTableField_Type.SetName("Type");
            UDOTableField_Type.SetDescription("Type: M (Maintenace Order), T (Task), C (Checkpoint)");
            UDOTableField_Type.SetType(BoFieldTypes.db_Alpha);
            UDOTableField_Type.SetEditSize(1);
            UDOTableField_Type.ValidValuesMD = new Dictionary<string, string> { { "M", "MainOrder" }, { "T", "Task" }, { "C", "Checkpoint" } };
            fields.Add(UDOTableField_Type);

            var UDOTableField_Name = new UDOTableField();
            UDOTableField_Name.SetName("Name");
            UDOTableField_Name.SetDescription("Name for simply identify like Template MO task code and etc.");
            UDOTableField_Name.SetType(BoFieldTypes.db_Alpha);
            UDOTableField_Name.SetEditSize(100);
            fields.Add(UDOTableField_Name);

            var UDOTableField_Description = new UDOTableField();
            UDOTableField_Description.SetName("Description");
            UDOTableField_Description.SetDescription("For add additional information");
            UDOTableField_Description.SetType(BoFieldTypes.db_Alpha);
            UDOTableField_Description.SetEditSize(100);
            fields.Add(UDOTableField_Description);


            // User is part of the unique key from CreateKeys, so the same order, task and
            // checkpoint combination can be starred once per user.
            var UDOTableField_User = new UDOTableField();
            UDOTableField_User.SetName("User");
            UDOTableField_User.SetDescription("Starred row owner");
            UDOTableField_User.SetType(BoFieldTypes.db_Alpha);
            UDOTableField_User.SetEditSize(100);
            fields.Add(UDOTableField_User);


            return fields;

        }

        /// <summary>
        /// Left empty because the Starred object has no child tables; Starred's constructor
        /// likewise starts with empty Childs and ChildDictionary.
        /// </summary>
        protected override void SetChildTables()
        {
            
        }

        private List<IUDOTableKey> CreateKeys()
        {
            // A unique index over all four columns. For example, user A and user B can each hold a
            // row with codes (10, 5, 0), but a second row for user A with (10, 5, 0) violates the
            // index.
            UDOTableKey keyNonDefectIndex = new UDOTableKey("Index", TABLE_NAME, new string[] { "MainOrderCode", "TaskCode", "CheckpointCode", "User" }) { Unique = BoYesNoEnum.tYES };

            return new List<IUDOTableKey> { keyNonDefectIndex };
        }
    }
}
