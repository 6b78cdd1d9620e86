/*
 * Builds the install-time description of one master-data table whose rows hold a parent code, a
 * transaction type, an entry and line number, a creation date and time, user and employee ids, an
 * SU code, an in/out direction, a bin and a warehouse code. CreateUDOTable is the override that
 * does the assembly. It first calls CreateFieldsForHeaderTable and CreateFindColumnsList, calls
 * CreateKeys inline, and then sets the registration code, the registration name and the permission
 * flags on the resulting UDOTable. The two builders return new lists on every call. The public
 * constants let other code refer to the object code and table name without repeating the strings.
 */
using CylaLia.BaseLayer;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.Serialization.DBInstall.SerializationMasterDataTransactions
{
    using Connection = BaseLayer.Connection.IDIConnection;
    using CylaLia.Core2.DI.Setup.Attributes;
    using CylaLia.BaseLayer.DI;
    #region SR_TABLES //#SR_TABLES#

    [TableInstall]
    public class SerializationTransactionsTable : UDOManager
    {
        #region VARIABLES
        /// <summary>
        /// OBJECT_CODE becomes RegisteredUDOCode. TABLE_NAME is used twice, as the physical table
        /// name and as RegisteredUDOName, so changing it renames both.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_Transactions";
        public const string TABLE_NAME = "CT_SR_OSTR";
        public const string TABLE_DESCRIPTION = "SR Transactions";

        #endregion VARIABLES

        #region PUBLIC METHODS

        public SerializationTransactionsTable(Connection connection) : base(connection)
        {
        }

        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> FieldsForHeaderList = this.CreateFieldsForHeaderTable();
            List<IUDOFindColumn> FindColumnsList = this.CreateFindColumnsList();

            // The master-data table type and the flag set below allow closing, finding and a
            // default form. Archiving, cancelling, deleting, logging and year transfer are all
            // switched off.
            return new UDOTable(FieldsForHeaderList, FindColumnsList, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, CreateKeys())
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tNO,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tYES,
                CanCreateDefaultForm = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tNO,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tNO,
                CanYearTransfer = BoYesNoEnum.tNO
            };
        }

        /// <summary>
        /// Returns an empty list, so no keys are passed to the UDOTable constructor.
        /// </summary>
        private List<IUDOTableKey> CreateKeys()
        {
            return new List<IUDOTableKey>()
            {
            };
        }

        /// <summary>
        /// Fields are named here without any prefix, and the find columns refer to them as U_ plus
        /// the same name. Renaming a field therefore means updating its alias in
        /// CreateFindColumnsList as well.
        /// </summary>
        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fieldsList = new List<IUDOField>();

            UDOTableField parent = new UDOTableField();
            parent.SetName("ParentCode");
            parent.SetDescription("Parent Code");
            // ParentCode is alphanumeric with an edit size of 50, the same as TransType.
            parent.SetType(BoFieldTypes.db_Alpha);
            parent.SetEditSize(50);
            fieldsList.Add(parent);

            UDOTableField Type = new UDOTableField();
            Type.SetName("TransType");
            Type.SetDescription("Transaction Type");
            Type.SetType(BoFieldTypes.db_Alpha);
            Type.SetEditSize(50);
            fieldsList.Add(Type);

            UDOTableField entry = new UDOTableField();
            entry.SetName("TransEntry");
            entry.SetDescription("Tranaction Entry");
            // Entry, line number, user id, employee id and bin all use numeric fields with an edit
            // size of 11.
            entry.SetType(BoFieldTypes.db_Numeric);
            entry.SetEditSize(11);
            fieldsList.Add(entry);

            UDOTableField line = new UDOTableField();
            line.SetName("TransLineNum");
            line.SetDescription("Transaction Line");
            line.SetType(BoFieldTypes.db_Numeric);
            line.SetEditSize(11);
            fieldsList.Add(line);

            UDOTableField createDate = new UDOTableField();
            createDate.SetName("CreateDate");
            createDate.SetDescription("Create Date");
            // CreateDate is a plain date. The time of creation is kept separately in CreateTime,
            // which reuses the date type with a time subtype.
            createDate.SetType(BoFieldTypes.db_Date);
            fieldsList.Add(createDate);

            UDOTableField createTime = new UDOTableField();
            createTime.SetName("CreateTime");
            createTime.SetDescription("Create Time");
            createTime.SetType(BoFieldTypes.db_Date);
            createTime.SetSubType(BoFldSubTypes.st_Time);
            fieldsList.Add(createTime);

            UDOTableField userID = new UDOTableField();
            userID.SetName("UserID");
            userID.SetDescription("User ID");
            userID.SetType(BoFieldTypes.db_Numeric);
            userID.SetEditSize(11);
            fieldsList.Add(userID);

            // The local is named U_EmplID, but the field name set is EmplID. The U_ form appears
            // only in the find column alias.
            UDOTableField U_EmplID = new UDOTableField();
            U_EmplID.SetName("EmplID");
            U_EmplID.SetDescription("EmplID");
            U_EmplID.SetType(BoFieldTypes.db_Numeric);
            U_EmplID.SetEditSize(11);
            fieldsList.Add(U_EmplID);

            UDOTableField suCode = new UDOTableField();
            suCode.SetName("SUCode");
            suCode.SetDescription("SU Code");
            suCode.SetType(BoFieldTypes.db_Alpha);
            suCode.SetEditSize(100);
            fieldsList.Add(suCode);

            UDOTableField U_Direction = new UDOTableField();
            U_Direction.SetName("Direction");
            U_Direction.SetDescription("Direction");
            U_Direction.SetType(BoFieldTypes.db_Numeric);
            U_Direction.SetEditSize(1);
            // Direction is numeric with an edit size of 1, limited by ValidValuesMD to "0" shown
            // as In and "1" shown as Out. No default value is set.
            U_Direction.ValidValuesMD = new Dictionary<string, string>() { { "0", "In" }, { "1", "Out" } };
            fieldsList.Add(U_Direction);

            UDOTableField U_BinAbs = new UDOTableField();
            U_BinAbs.SetName("BinAbs");
            U_BinAbs.SetDescription("BinAbs");
            U_BinAbs.SetType(BoFieldTypes.db_Numeric);
            U_BinAbs.SetEditSize(11);
            fieldsList.Add(U_BinAbs);

            UDOTableField U_WhsCode = new UDOTableField();
            U_WhsCode.SetName("WhsCode");
            U_WhsCode.SetDescription("Warehouse Code");
            U_WhsCode.SetType(BoFieldTypes.db_Alpha);
            // The warehouse code is capped at 8 characters, the narrowest alphanumeric field in
            // this table.
            U_WhsCode.SetEditSize(8);
            fieldsList.Add(U_WhsCode);

            return fieldsList;
        }

        /// <summary>
        /// Adds one find column per header field, in the same order, except CreateTime, which has
        /// none. That gives eleven columns for twelve fields.
        /// </summary>
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> fcList = new List<IUDOFindColumn>();

            UDOFindColumn parent = new UDOFindColumn();
            // Each alias must equal U_ plus a name set in CreateFieldsForHeaderTable, here
            // ParentCode.
            parent.SetColumnAlias("U_ParentCode");
            parent.SetColumnDescription("Parent Code");
            fcList.Add(parent);

            IUDOFindColumn type = new UDOFindColumn();
            type.SetColumnAlias("U_TransType");
            type.SetColumnDescription("Transaction Type");
            fcList.Add(type);

            IUDOFindColumn entry = new UDOFindColumn();
            entry.SetColumnAlias("U_TransEntry");
            entry.SetColumnDescription("Transaction Entry");
            fcList.Add(entry);

            IUDOFindColumn line = new UDOFindColumn();
            line.SetColumnAlias("U_TransLineNum");
            line.SetColumnDescription("Transaction LineNum");
            fcList.Add(line);

            UDOFindColumn createDate = new UDOFindColumn();
            createDate.SetColumnAlias("U_CreateDate");
            createDate.SetColumnDescription("CreateDate");
            fcList.Add(createDate);

            // UserID follows CreateDate directly because CreateTime is not offered as a find
            // column.
            UDOFindColumn userID = new UDOFindColumn();
            userID.SetColumnAlias("U_UserID");
            userID.SetColumnDescription("UserID");
            fcList.Add(userID);

            UDOFindColumn emplID = new UDOFindColumn();
            emplID.SetColumnAlias("U_EmplID");
            emplID.SetColumnDescription("U_EmplID");
            fcList.Add(emplID);

            IUDOFindColumn suCode = new UDOFindColumn();
            suCode.SetColumnAlias("U_SUCode");
            suCode.SetColumnDescription("SUCode");
            fcList.Add(suCode);

            IUDOFindColumn direction = new UDOFindColumn();
            direction.SetColumnAlias("U_Direction");
            direction.SetColumnDescription("Direction");
            fcList.Add(direction);

            UDOFindColumn binAbs = new UDOFindColumn();
            binAbs.SetColumnAlias("U_BinAbs");
            binAbs.SetColumnDescription("BinAbs");
            fcList.Add(binAbs);

            UDOFindColumn whsCode = new UDOFindColumn();
            whsCode.SetColumnAlias("U_WhsCode");
            whsCode.SetColumnDescription("Warehouse Code");
            fcList.Add(whsCode);

            return fcList;
        }

        /// <summary>
        /// No child tables are set for this object.
        /// </summary>
        protected override void SetChildTables()
        {
        }
        #endregion PRIVATE METHODS

    }
    #endregion SR_TABLES //#SR_TABLES#
}
