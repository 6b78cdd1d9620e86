/*
 * Stores, reads and runs one configurable SQL query per transaction that fills a business item's
 * AreaInfo value. The query is kept in the custom configuration store under
 * "NewSUHeaderConfigReader", the transaction name and the fixed suffix "NewSUHeaderField". Get and
 * Save build that key the same way, and Save commits it through the configuration writer.
 * LoadNewSUHeaderValueToHeader runs the query only when the ManagerEnableNewSUHeader setting is
 * true. Only InventoryTransfer and GRPO are offered, and they share one parameter set.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Tools.SQL;
using NLog;
using System.Collections.Generic;

namespace CylaLia.Base.Managers
{
    public  class NewSUHeaderConfigReader
    {
        /// <summary>
        /// Created on first access to Manager and then reused. LoadNewSUHeaderValueToHeader builds
        /// its own instance instead.
        /// </summary>
        private static NewSUHeaderConfigReader _manager;

        public static NewSUHeaderConfigReader Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new NewSUHeaderConfigReader();
                }

                return _manager;
            }
        }

        KeyValuePair<string, string> InventoryTransfer = new KeyValuePair<string, string>("InventoryTransfer", "Inventory Transfer");
        KeyValuePair<string, string> GRPO = new KeyValuePair<string, string>("GRPO", "Goods Receipt PO");

        /// <summary>
        /// Both lists get the same two pairs in the same order.
        /// </summary>
        public NewSUHeaderConfigReader()
        {
            ListTransaction = new List<KeyValuePair<string, string>>();
            ListTransaction.Add(InventoryTransfer);
            ListTransaction.Add(GRPO);

            ListTransactionForBaseDoc = new List<KeyValuePair<string, string>>();
            ListTransactionForBaseDoc.Add(InventoryTransfer);
            ListTransactionForBaseDoc.Add(GRPO);
        }

        public List<KeyValuePair<string, string>> ListTransaction { get; private set; }

        public List<KeyValuePair<string, string>> ListTransactionForBaseDoc { get; private set; }

        /// <summary>
        /// Always starts with ItemCode. "InventoryTransfer" and "GRPO" both add the same five
        /// entries, so "GRPO" gives six: ItemCode, WhsCode, BaseDocEntry, BaseDocLineNum, SUCode
        /// and SSCC. Any other name gives ItemCode alone.
        /// </summary>
        public List<KeyValuePair<string, string>> PrepareListParametersToUseInSQLQuery(string transactionType)
        {
            List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

            parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);

            switch (transactionType)
            {
                case "InventoryTransfer":
                case "GRPO":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SSCC);
                    return parameters;
                default:
                    return parameters;
            }
        }

        /// <summary>
        /// Enum overload: the enum member's ToString name is used as the transaction part of the
        /// key.
        /// </summary>
        public string GetSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, CylaLia.Tools.Documents.TransactionWMS transactionType)
        {
            string transactionTypeName = transactionType.ToString();
            return GetSQLQueryForTransaction(conn, transactionTypeName);
        }

        /// <summary>
        /// There is no field number here; the suffix is always the same. For example, "GRPO" reads
        /// the key "NewSUHeaderConfigReaderGRPONewSUHeaderField".
        /// </summary>
        public string GetSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, string transactionType)
        {
            transactionType += "NewSUHeaderField";
            return CylaLia.Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadValue("NewSUHeaderConfigReader" + transactionType);
        }

        public void SaveSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, CylaLia.Tools.Documents.TransactionWMS transactionType, string sqlQuery)
        {
            string transactionTypeName = transactionType.ToString();
            SaveSQLQueryForTransaction(conn, transactionTypeName, sqlQuery);
        }

        /// <summary>
        /// Builds exactly the same key as GetSQLQueryForTransaction, so a saved query is read back
        /// under the same name. Update is called right after SetValue.
        /// </summary>
        public void SaveSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, string transactionType, string sqlQuery)
        {
            transactionType += "NewSUHeaderField";
            ICustomConfigWriterDB customConfigWriterDB = CustomConfigurationManager.GetWriter(conn);
            customConfigWriterDB.SetValue("NewSUHeaderConfigReader" + transactionType, sqlQuery);
            customConfigWriterDB.Update();
        }

        private static Logger _log = LogManager.GetLogger("NewSUHeaderConfigReader");

        /// <summary>
        /// Fills the item's AreaInfo value from the configured query. Draft is not mapped here, so
        /// a Draft transaction reads the key under the Draft name.
        /// </summary>
        public static void LoadNewSUHeaderValueToHeader(CylaLia.Tools.Documents.TransactionWMS transactionType, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer line, CylaLia.Connection.WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessProperties udf = null)
        {
            // Reset before the setting check, so AreaInfo is "" whenever the feature is off or no
            // query is stored.
            value["AreaInfo"] = "";

            bool isManagerNewSUHeaderField = CylaLia.Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerEnableNewSUHeader");

            if (!isManagerNewSUHeaderField)
                return;

            var newSUHeaderConfigReaderManager = new NewSUHeaderConfigReader();

            var sqlQuery = newSUHeaderConfigReaderManager.GetSQLQueryForTransaction(conn, transactionType);

            if (!string.IsNullOrEmpty(sqlQuery))
            {
                // The result is read as a string, whereas the extra-field loaders keep a plain
                // object, and it replaces the "" set above.
                value["AreaInfo"] = conn.ExecuteScalar<string>(SQLTools.Manager.GetSQLQuery(conn, sqlQuery, value, null, line, udf));
            }
        }
    }
}
