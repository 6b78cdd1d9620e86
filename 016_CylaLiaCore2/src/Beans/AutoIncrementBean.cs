/*
 * Implements an auto-incrementing user-defined object whose Code key is assigned by the database
 * rather than by the caller. Init must run first: it chooses the HANA or SQL statement generator
 * for the data manager and builds the field dictionary from the object's representation. Add and
 * Update open a transaction only when none is active, and they commit or roll back only a
 * transaction they opened themselves. Add reads the generated key back into Code. The commit and
 * close hooks call notification stored procedures, and any of them can reject the operation with
 * an error code and message.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.BaseLayer.Connection.Transactions;
using CylaLia.Core2.Beans.DataLayer;
using CylaLia.Core2.Beans.DataLayer.DbObjectInfo;
using CylaLia.Core2.Beans.Exceptions;
using CylaLia.Core2.Beans.Functional;
using CylaLia.Core2.Beans.InternalSchema;
using CylaLia.Core2.Beans.InternalShema;
using CylaLia.Core2.Beans.Structures;
using CylaLia.Core2.Beans.Tools;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using static CylaLia.Core2.Connection.ConnectionHolder;

namespace CylaLia.Core2.Beans
{
    /// <summary>
    /// A user-defined object whose Code key comes from the database on insert, not from the caller.
    /// </summary>
    public class AutoIncrementBean : UDOBean, IAutoIncrementBean
    {
        #region Constructor/Destructors

        public AutoIncrementBean()
        {
        }

        #endregion Constructor/Destructors

        #region Fields

        /// <summary>
        /// Set only in Init, so Add, Update and Delete depend on Init having run.
        /// </summary>
        private DataLayerUdoManager manager;

        #endregion Fields

        #region Public Methods

        public override void Init()
        {
            // Only the Hana type gets the HANA generator; every other database type uses the SQL
            // generator.
            if (DbType == DatabaseType.Hana)
            {
                manager = new DataLayerUdoManager(new HANAStatementsGenerator<UDOInfo, UDOBean>());
            }
            else
            {
                manager = new DataLayerUdoManager(new SQLStatementsGenerator<UDOInfo, UDOBean>());
            }
            // HasRelation is true when the representation lists at least one relation.
            udoinformation = UDORepresentation.GetRepresentationProvider(Token).GetRepresentation(Token, UDOCode, this);
            HasRelation = udoinformation.RelationInformations.Count > 0;
            // The dictionary starts with the system Code and Name fields, then gains the object's
            // own fields and the UDS fields in that order.
            FieldDictionary = new FieldDictionary(DocumentType, true, GetCodeNameFieldsInformations()) { TableName = TableName };

            FieldDictionary.InitFields(udoinformation.FieldInformations);
            FieldDictionary.InitUdsFields(UDSDeclaration);
            FieldDictionary.DataManager.NewRow = true;
            if (HasRelation)
            {
                // The change handler is attached only when relations exist, so objects without
                // relations never run RelationHandling.
                FieldDictionary.ValueChanged += RelationHandling;
                var relationHeaderPrpertyList = new List<string>();
                // Gathers property names from every relation and removes duplicates, so relations
                // with values {A,B} and {B,C} give {A,B,C}.
                foreach (var relation in udoinformation.RelationInformations.Values)
                {
                    relationHeaderPrpertyList.AddRange(relation.Values);
                }
                RelationHeaderPrpertyList = relationHeaderPrpertyList.Distinct().ToArray();
            }
            _IUDFItems = new UDFItems2(FieldDictionary);
        }

        public override int Add()
        {
            int returnType = 0;
            // A false BeforeAdd returns -1 before any transaction is started or anything is
            // written.
            if (!BeforeAdd()) return -1;
            SetDbVer();

            bool alreadyregistered = false;

            try
            {
                // alreadyregistered records that the caller owns the transaction, so this method
                // then neither commits nor rolls it back.
                if (InTransaction(Token))
                    alreadyregistered = true;
                else
                    StartTransaction(Token);

                var registered = RegisterTransaction();
                manager.Insert(Token, this);
                // The generated key is read inside the same transaction as the insert, then stored
                // in addedKey and in the Code field.
                var key = manager.GetLastInserted(Token, this);
                addedKey = key;
                FieldDictionary.SetValueWithoutHandling("Code", addedKey);
                AfterAdd(true);
                if (InTransaction(Token) && (!alreadyregistered))
                    EndTransaction(Token, CylaLia.BaseLayer.DI.BoWfTransOpt.wf_Commit);
                returnType = 0;
            }
            catch (System.Exception ex)
            {
                // On failure AfterAdd(false) runs first, then any transaction this method opened
                // is rolled back. The error is rethrown as UDOException with the original as inner
                // exception.
                AfterAdd(false);
                if (InTransaction(Token) && (!alreadyregistered))
                    EndTransaction(Token, CylaLia.BaseLayer.DI.BoWfTransOpt.wf_RollBack);
                throw new UDOException(ex.Message, ex);
            }
            return returnType;
        }

        /// <summary>
        /// Follows the same transaction pattern as Add, but there is no key to read back.
        /// </summary>
        public override int Update()
        {
            int returnType = 0;

            if (!BeforeUpdate())
                return -1;

            SetDbVer();
            bool alreadyregistered = false;
            try
            {
                if (InTransaction(Token))
                    alreadyregistered = true;
                else
                    StartTransaction(Token);

                var registered = RegisterTransaction();
                manager.Update(Token, this);
                AfterUpdate(true);
                if (InTransaction(Token) && (!alreadyregistered))
                    EndTransaction(Token, CylaLia.BaseLayer.DI.BoWfTransOpt.wf_Commit);
                returnType = 0;
            }
            catch (System.Exception ex)
            {
                AfterUpdate(false);
                if (InTransaction(Token) && (!alreadyregistered))
                    EndTransaction(Token, CylaLia.BaseLayer.DI.BoWfTransOpt.wf_RollBack);
                throw new UDOException(ex.Message, ex);
            }
            return returnType;
        }

        /// <summary>
        /// Opens no transaction of its own, so the delete runs inside whatever transaction is
        /// active. A false CanDelete returns -1 before anything is deleted.
        /// </summary>
        public override int Delete()
        {
            int returnType = 0;
            if (!CanDelete())
                return -1;

            SetDbVer();
            try
            {
                manager.Delete(Token, this);
                returnType = 0;
            }
            catch (System.Exception ex)
            {
                throw new UDOException(ex.Message, ex);
            }

            return returnType;
        }

        /// <summary>
        /// Loads the record as XML, normalizes its time-only values and fills the fields from it.
        /// The method always returns 0 and reports failures by throwing. It switches
        /// SupportedMethod to Update, so later notifications send "U" instead of "A".
        /// </summary>
        public override int GetByKey(string key)
        {
            UDOLogManager.GetLastLogEntry(this, key);
            var xDoc = BulkUdoConverter.GetXml(Token, this, key);
            NormalizeTimesOnlyXML(xDoc);
            InitializeUdoFromXml20(xDoc);
            if (DocumentType == UDOTypes.MasterData)
                originalCode = key;
            SupportedMethod = SupporteMethod.Update;
            RaiseEvents = true;
            return 0;
        }

        public override void OnBeforeCommitTransaction(TransactionNotifyEventArgs eventargs)
        {
            int errorCode = 0;
            string errorMessage = "";

            // Sends one key column named Code with its current value as text; for example, after
            // an Add that produced key 42 the call passes 'A', 1, 'Code', '42'.
            if (ExecuteTransactionNotification(UDOCode, SupportedMethod == SupporteMethod.Update ? "U" : "A", 1, "Code", FieldDictionary["Code"].Value.ToString(), out errorCode, out errorMessage))
            {
                // Rolls back the active transaction before throwing, so a rejected commit leaves
                // no data behind.
                if (ConnectionHolder.InTransaction(Token)) ConnectionHolder.EndTransaction(Token, CylaLia.BaseLayer.DI.BoWfTransOpt.wf_RollBack);
                throw new TransactionNotificationException(errorCode, errorMessage);
            }
        }

        /// <summary>
        /// Builds an EXEC statement when the database type is SQL and a CALL with the quoted
        /// uppercase procedure name otherwise. Column 0 of the result holds the error code and
        /// column 1 the message. Returns true when the code is nonzero.
        /// </summary>
        private bool ExecuteTransactionNotification(string object_type, string transaction_type, int num_of_cols_in_key, string list_of_key_cols_tab_del, string list_of_cols_val_tab_del, out int errorCode, out string errorMessage)
        {
            bool retVal = false;
            errorCode = 0;
            errorMessage = "";
            string sql;
            if (ConnectionHolder.DbType == DatabaseType.SQL)
                sql = string.Format("EXEC SBO_SP_TransactionNotification '{0}','{1}','{2}','{3}','{4}'; ", EscapeSql(object_type), EscapeSql(transaction_type), num_of_cols_in_key, EscapeSql(list_of_key_cols_tab_del), EscapeSql(list_of_cols_val_tab_del));
            else
                sql = string.Format("CALL \"SBO_SP_TRANSACTIONNOTIFICATION\" ('{0}', '{1}', '{2}', '{3}', '{4}');", EscapeSql(object_type), EscapeSql(transaction_type), num_of_cols_in_key, EscapeSql(list_of_key_cols_tab_del), EscapeSql(list_of_cols_val_tab_del));

            using (SAPRecordset rec = QueryManager.CreateSAPRecordset(Token) as SAPRecordset)
            {
                rec.DoQuery(sql);
                // Any nonzero code counts as a rejection; zero leaves errorMessage empty.
                errorCode = rec.Fields.Item(0).Value;
                if (errorCode != 0)
                {
                    errorMessage = rec.Fields.Item(1).Value.ToString();
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Runs the post-transaction notice and throws its error when the notice reports a nonzero
        /// code.
        /// </summary>
        public override void OnCloseTransactionFailed(TransactionNotifyEventArgs eventargs)
        {
            int errorCode = 0;
            string errorMessage = "";

            if (ExecutePostTransactionNotification(UDOCode, SupportedMethod == SupporteMethod.Update ? "U" : "A", 1, "Code", FieldDictionary["Code"].Value.ToString(), out errorCode, out errorMessage))
            {
                throw new TransactionNotificationException(errorCode, errorMessage);
            }
        }

        /// <summary>
        /// Runs the same post-transaction notice after a successful close; a nonzero result still
        /// throws.
        /// </summary>
        protected override void OnCloseTransactionSuccess()
        {
            int errorCode = 0;
            string errorMessage = "";

            if (ExecutePostTransactionNotification(UDOCode, SupportedMethod == SupporteMethod.Update ? "U" : "A", 1, "Code", FieldDictionary["Code"].Value.ToString(), out errorCode, out errorMessage))
            {
                throw new TransactionNotificationException(errorCode, errorMessage);
            }
        }

        /// <summary>
        /// Mirrors ExecuteTransactionNotification but calls the post-transaction procedure, and it
        /// never rolls back.
        /// </summary>
        private bool ExecutePostTransactionNotification(string object_type, string transaction_type, int num_of_cols_in_key, string list_of_key_cols_tab_del, string list_of_cols_val_tab_del, out int errorCode, out string errorMessage)
        {
            bool retVal = false;
            errorCode = 0;
            errorMessage = "";
            string sql;
            if (ConnectionHolder.DbType == DatabaseType.SQL)
                sql = string.Format("EXEC SBO_SP_PostTransactionNotice '{0}','{1}','{2}','{3}','{4}'; ", EscapeSql(object_type), EscapeSql(transaction_type), num_of_cols_in_key, EscapeSql(list_of_key_cols_tab_del), EscapeSql(list_of_cols_val_tab_del));
            else
                sql = string.Format("CALL \"SBO_SP_POSTTRANSACTIONNOTICE\" ('{0}', '{1}', '{2}', '{3}', '{4}');", EscapeSql(object_type), EscapeSql(transaction_type), num_of_cols_in_key, EscapeSql(list_of_key_cols_tab_del), EscapeSql(list_of_cols_val_tab_del));

            using (SAPRecordset rec = QueryManager.CreateSAPRecordset(Token) as SAPRecordset)
            {
                rec.DoQuery(sql);
                errorCode = rec.Fields.Item(0).Value;
                if (errorCode != 0)
                {
                    errorMessage = rec.Fields.Item(1).Value.ToString();
                    retVal = true;
                }
            }
            return retVal;
        }

        #endregion Public Methods

        #region Non Public Methods

        /// <summary>
        /// Doubles single quotes so values stay inside the quoted literals, turning O'Neil into
        /// O''Neil. Null stays null, and string.Format writes null as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Code is an int system field with default 0 until Add replaces it with the generated key;
        /// Name is a string system field.
        /// </summary>
        private List<FieldInformation> GetCodeNameFieldsInformations()
        {
            var listToAdd = new List<FieldInformation>();

            var codeField = new FieldInformation(FieldSubTypes.Int) { DatabasePropertyName = "Code", DefaultValue = 0, FieldType = typeof(int), IsUDF = false, IsSystem = true, IsUDS = false };
            listToAdd.Add(codeField);

            var nameFiel = new FieldInformation(FieldSubTypes.String) { DatabasePropertyName = "Name", FieldType = typeof(string), IsUDF = false, IsSystem = true };
            listToAdd.Add(nameFiel);

            return listToAdd;
        }
        #endregion Non Public Methods
    }
}
