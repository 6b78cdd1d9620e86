/*
 * Stores, reads and runs configurable SQL queries that fill two extra line fields and one header
 * field on business items for each warehouse transaction. Query text lives in the custom
 * configuration store under a key made of "ExtraFieldConfigReader", the transaction name and a
 * suffix picked by field number. The Get and Save methods build that same key, and Save commits
 * the value through the configuration writer. The static loaders first reset the target properties
 * and turn a Draft transaction into a concrete type using the item's WorkflowID. They then fetch
 * the query, let SQLTools fill it from the item and line, and store the scalar result. The two
 * transaction lists and PrepareListParametersToUseInSQLQuery give, per transaction name, which
 * transactions are offered and which parameter entries go with each.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Tools.SQL;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CylaLia.Base.Managers
{
    public class ExtraFieldConfigReader
    {
        /// <summary>
        /// Created on first access to Manager and then reused. The static loaders below do not use
        /// it; they build their own instance.
        /// </summary>
        private static ExtraFieldConfigReader _manager;

        public static ExtraFieldConfigReader Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new ExtraFieldConfigReader();
                }

                return _manager;
            }
        }

        /// <summary>
        /// In each pair, the Key is the name matched by PrepareListParametersToUseInSQLQuery and
        /// used in config keys, and the Value is display text.
        /// </summary>
        KeyValuePair<string, string> GRPO = new KeyValuePair<string, string>("GRPO", "Goods Receipt PO");
        KeyValuePair<string, string> InventoryTransfer = new KeyValuePair<string, string>("InventoryTransfer", "Inventory Transfer");
        KeyValuePair<string, string> GoodsIssue = new KeyValuePair<string, string>("GoodsIssue", "Goods Issue");
        KeyValuePair<string, string> Delivery = new KeyValuePair<string, string>("Delivery", "Delivery");
        KeyValuePair<string, string> PickAndPack = new KeyValuePair<string, string>("PickAndPack", "Pick And Pack");
        KeyValuePair<string, string> PFPickOrder = new KeyValuePair<string, string>("PFPickOrder", "PF Pick Order");
        KeyValuePair<string, string> PFPickReceipt = new KeyValuePair<string, string>("PFPickReceipt", "PF Pick Receipt");
        KeyValuePair<string, string> SAPIssueForProduction = new KeyValuePair<string, string>("SAPIssueForProduction", "SAP Issue For Production");
        KeyValuePair<string, string> SAPReceiptFromProduction = new KeyValuePair<string, string>("SAPReceiptFromProduction", "SAP Receipt From Production");
        KeyValuePair<string, string> GoodsReceipt = new KeyValuePair<string, string>("GoodsReceipt", "Goods Receipt");
        KeyValuePair<string, string> StockCounting = new KeyValuePair<string, string>("StockCounting", "Stock Counting");
        KeyValuePair<string, string> DispatchControl = new KeyValuePair<string, string>("DispatchControl", "Dispatch Control");
        KeyValuePair<string, string> InventoryTransferRequest = new KeyValuePair<string, string>("InventoryTransferRequest", "Inventory Transfer Request");
        KeyValuePair<string, string> InventoryTransferRequestFromMor = new KeyValuePair<string, string>("InventoryTransferRequestFromMor", "Inventory Transfer Request from MOR");
        KeyValuePair<string, string> Return = new KeyValuePair<string, string>("Return", "Return");
        KeyValuePair<string, string> ReturnPO = new KeyValuePair<string, string>("ReturnPO", "Return PO");
        KeyValuePair<string, string> BatchOrSerialInfoDetails = new KeyValuePair<string, string>("BatchOrSerialInfoDetails", "Batch Serial Info Details");
        /// <summary>
        /// The Key here is "SUNewSU", not the field name. The parameter switch accepts both
        /// spellings so that either one resolves.
        /// </summary>
        KeyValuePair<string, string> SUOperationNewSU = new KeyValuePair<string, string>("SUNewSU", "SU Operation - New SU");

        /// <summary>
        /// Fills ListTransaction with all 18 pairs. ListTransactionForBaseDoc gets a 14-entry
        /// subset that leaves out GoodsIssue, InventoryTransferRequest, BatchOrSerialInfoDetails
        /// and SUOperationNewSU, and it lists GoodsReceipt before SAPReceiptFromProduction.
        /// </summary>
        public ExtraFieldConfigReader()
        {
            ListTransaction = new List<KeyValuePair<string, string>>();
            ListTransaction.Add(GRPO);
            ListTransaction.Add(InventoryTransfer);
            ListTransaction.Add(GoodsIssue);
            ListTransaction.Add(Delivery);
            ListTransaction.Add(PickAndPack);
            ListTransaction.Add(PFPickOrder);
            ListTransaction.Add(PFPickReceipt);
            ListTransaction.Add(SAPIssueForProduction);
            ListTransaction.Add(SAPReceiptFromProduction);
            ListTransaction.Add(GoodsReceipt);
            ListTransaction.Add(StockCounting);
            ListTransaction.Add(DispatchControl);
            ListTransaction.Add(InventoryTransferRequest);
            ListTransaction.Add(InventoryTransferRequestFromMor);
            ListTransaction.Add(Return);
            ListTransaction.Add(ReturnPO);
            ListTransaction.Add(BatchOrSerialInfoDetails);
            ListTransaction.Add(SUOperationNewSU);
            
            ListTransactionForBaseDoc = new List<KeyValuePair<string, string>>();
            ListTransactionForBaseDoc.Add(GRPO);
            ListTransactionForBaseDoc.Add(InventoryTransfer);
            ListTransactionForBaseDoc.Add(Delivery);
            ListTransactionForBaseDoc.Add(PickAndPack);
            ListTransactionForBaseDoc.Add(PFPickOrder);
            ListTransactionForBaseDoc.Add(PFPickReceipt);
            ListTransactionForBaseDoc.Add(SAPIssueForProduction);
            ListTransactionForBaseDoc.Add(GoodsReceipt);
            ListTransactionForBaseDoc.Add(SAPReceiptFromProduction);
            ListTransactionForBaseDoc.Add(StockCounting);
            ListTransactionForBaseDoc.Add(DispatchControl);
            ListTransactionForBaseDoc.Add(InventoryTransferRequestFromMor);
            ListTransactionForBaseDoc.Add(Return);
            ListTransactionForBaseDoc.Add(ReturnPO);
        }

        /// <summary>
        /// Only the constructor assigns this list, but callers get the list object itself and can
        /// still change its contents.
        /// </summary>
        public List<KeyValuePair<string, string>> ListTransaction { get; private set; }

        public List<KeyValuePair<string, string>> ListTransactionForBaseDoc { get; private set; }

        /// <summary>
        /// Builds a new list on each call. ItemCode always comes first, then the entries for the
        /// matched transaction name, in a fixed order. Matching is an exact, case-sensitive string
        /// compare. For example, "GoodsIssue" yields ItemCode, WhsCode, SUCode, while an
        /// unrecognised name yields ItemCode alone.
        /// </summary>
        public List<KeyValuePair<string, string>> PrepareListParametersToUseInSQLQuery(string transactionType)
        {
            List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();

            // Added before the switch, so every result, including the one for an unknown name,
            // contains ItemCode.
            parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemCode);

            switch (transactionType)
            {

                case "GRPO":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "InventoryTransfer":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "GoodsIssue":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "GoodsReceipt":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "Delivery":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    // Delivery and PickAndPack add the same seven entries; only these two add the
                    // pick entry and line number.
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "PickAndPack":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickAbsEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PickLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "PFPickOrder":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // Pick order and pick receipt each use their own document entry and line
                    // number, and both also add the MOR entry and line number.
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickOrderDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickOrderLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "PFPickReceipt":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.PFPickReceiptLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "SAPIssueForProduction":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                // Takes the SAPIssueForProductionDocEntry entry and adds no line-number entry, so
                // the list has four entries: ItemCode, WhsCode, that entry and SUCode.
                case "SAPReceiptFromProduction":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SAPIssueForProductionDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "StockCounting":
                    // Stock counting is the only case that uses WhsCodeOrBinCode in place of
                    // WhsCode.
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCodeOrBinCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "DispatchControl":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "InventoryTransferRequest":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "InventoryTransferRequestFromMor":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    // Only this case adds a destination warehouse entry next to WhsCode.
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ToWhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.MorLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "Return":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "ReturnPO":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BaseDocLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                case "BatchOrSerialInfoDetails":
                    // Takes no warehouse entry, only the batch or serial entry and SUCode.
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.BatchOrSerialAbsEntry);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                // Both the field name and its pair Key, "SUNewSU", reach this case and get the
                // same list.
                case "SUOperationNewSU":
                case "SUNewSU":
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WMSLineNum);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.ItemType);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.CardCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.WhsCode);
                    parameters.Add(CylaLia.Tools.ExtraFieldSQL.Parameters.SUCode);
                    return parameters;
                // Unknown names are not rejected; the caller gets just ItemCode.
                default:
                    return parameters;
            }
        }

        /// <summary>
        /// Uses the enum member's ToString name as the transaction part of the key, so the stored
        /// key follows the enum member name.
        /// </summary>
        public string GetSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, CylaLia.Tools.Documents.TransactionWMS transactionType, int numberExtraField)
        {
            string transactionTypeName = transactionType.ToString();
            return GetSQLQueryForTransaction(conn, transactionTypeName, numberExtraField);
        }


        /// <summary>
        /// Appends a suffix by field number: 1 gives "ExtraFieldOne", 2 gives "ExtraFieldTwo" and 3
        /// gives "HeaderAdditionaField". Any other number adds nothing. For example, ("Delivery",
        /// 2) reads the key "ExtraFieldConfigReaderDeliveryExtraFieldTwo", and ("Delivery", 0)
        /// reads "ExtraFieldConfigReaderDelivery".
        /// </summary>
        public string GetSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, string transactionType, int numberExtraField)
        {
            if (numberExtraField == 1)
            {
                transactionType += "ExtraFieldOne";
            }
            else if (numberExtraField == 2)
            {
                transactionType += "ExtraFieldTwo";
            }
            else if (numberExtraField == 3)
            {
                // The suffix is spelled "HeaderAdditionaField" in both Get and Save. Changing it
                // in only one place would stop stored header queries from being found.
                transactionType += "HeaderAdditionaField";
            }
            return CylaLia.Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadValue("ExtraFieldConfigReader" + transactionType);
        }

        /// <summary>
        /// Enum overload: the enum member's ToString name is passed as the transaction part of the
        /// key.
        /// </summary>
        public void SaveSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, CylaLia.Tools.Documents.TransactionWMS transactionType, int numberExtraField, string sqlQuery)
        {
            string transactionTypeName = transactionType.ToString();
            SaveSQLQueryForTransaction(conn, transactionTypeName, numberExtraField, sqlQuery);
        }

        /// <summary>
        /// Builds the same key as GetSQLQueryForTransaction, so a query saved with a given name and
        /// number is read back by the same pair. The writer's Update is called right after
        /// SetValue.
        /// </summary>
        public void SaveSQLQueryForTransaction(CylaLia.Connection.WMSConnection conn, string transactionType, int numberExtraField, string sqlQuery)
        {
            if (numberExtraField == 1)
            {
                transactionType += "ExtraFieldOne";
            }
            else if (numberExtraField == 2)
            {
                transactionType += "ExtraFieldTwo";
            }
            else if (numberExtraField == 3)
            {
                transactionType += "HeaderAdditionaField";
            }
            ICustomConfigWriterDB customConfigWriterDB = CustomConfigurationManager.GetWriter(conn);
            customConfigWriterDB.SetValue("ExtraFieldConfigReader" + transactionType, sqlQuery);
            customConfigWriterDB.Update();
        }

        private static Logger _log = LogManager.GetLogger("ExtraFieldConfigReader");

        /// <summary>
        /// Loads the ExtraFieldOne and ExtraFieldTwo line properties. Each sqlQuery argument works
        /// three ways: null skips that field, an empty string (the default) reads the query from
        /// configuration, and any other text is used as the query. For example, with sqlQueryOne_
        /// null and sqlQueryTwo_ "", ExtraFieldOne stays "" and ExtraFieldTwo comes from the
        /// "...ExtraFieldTwo" key.
        /// </summary>
        public static void LoadExtraFieldsValueToLine(CylaLia.Tools.Documents.TransactionWMS transactionType, CylaLia.WebAPI.Model.BusinessItem.BusinessItem value, CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer line, CylaLia.Connection.WMSConnection conn, CylaLia.WebAPI.Model.BusinessItem.BusinessProperties udf = null, bool? mngExtFldSQLInMainListItemOnTrans = null, string sqlQueryOne_ = "", string sqlQueryTwo_ = "")
        {
            // Both keys are reset before any check, so the line carries both properties even when
            // the feature is off or no query is set.
            line.Properties["ExtraFieldOne"] = "";
            line.Properties["ExtraFieldTwo"] = "";

            // When the caller passes no flag, the ManagerExtraFieldSQLInMainListItemOnTransaction
            // setting is read on every call; a value the caller passes is used as given.
            bool extFldSQLInMainListItemOnTrans = mngExtFldSQLInMainListItemOnTrans == null ? CylaLia.Base.CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerExtraFieldSQLInMainListItemOnTransaction") : (bool)mngExtFldSQLInMainListItemOnTrans;

            if (!extFldSQLInMainListItemOnTrans)
                return;

            // A fresh instance is enough here, since the methods it provides only need the
            // transaction lists built in the constructor.
            var extraFieldConfigReaderManager = new ExtraFieldConfigReader();

            // Draft items are mapped by WorkflowID. An unmapped workflow stays Draft, so the
            // queries stored under the Draft name are used.
            if(transactionType == CylaLia.Tools.Documents.TransactionWMS.Draft)
            {
                transactionType = extraFieldConfigReaderManager.SetTransactionTypeFromDraft(value);
            }

            // A null argument becomes an empty string, which skips the query below. An empty
            // argument reads the query from configuration as field 1.
            var sqlQueryOne = sqlQueryOne_ == null ? string.Empty : string.IsNullOrEmpty(sqlQueryOne_) ? extraFieldConfigReaderManager.GetSQLQueryForTransaction(conn, transactionType, 1) : sqlQueryOne_;
            var sqlQueryTwo = sqlQueryTwo_ == null ? string.Empty : string.IsNullOrEmpty(sqlQueryTwo_) ? extraFieldConfigReaderManager.GetSQLQueryForTransaction(conn, transactionType, 2) : sqlQueryTwo_;

            if (!string.IsNullOrEmpty(sqlQueryOne))
            {
                // SQLTools fills the query from the item, line and udf. The first value of the
                // result is stored as a plain object, replacing the "" set above.
                line.Properties["ExtraFieldOne"] = conn.ExecuteScalar<object>(SQLTools.Manager.GetSQLQuery(conn, sqlQueryOne, value, null, line, udf));
            }

            if (!string.IsNullOrEmpty(sqlQueryTwo))
            {
                // Same as field one, using the second query; the two queries run one after the
                // other on the same connection.
                line.Properties["ExtraFieldTwo"] = conn.ExecuteScalar<object>(SQLTools.Manager.GetSQLQuery(conn, sqlQueryTwo, value, null, line, udf));
            }
        }

        /// <summary>
        /// Fills the header property HeaderAddtionalField from the field-3 query. Unlike the line
        /// loader, it checks no enable setting and always reads the query from configuration.
        /// </summary>
        public static void LoadHeaderExtraField(CylaLia.Tools.Documents.TransactionWMS transactionType, CylaLia.WebAPI.Model.BusinessItem.BusinessItem bi, CylaLia.Connection.WMSConnection conn)
        {
            // Reset first, so the property exists even when no query is configured.
            bi["HeaderAddtionalField"] = "";

            var extraFieldConfigReaderManager = new ExtraFieldConfigReader();

            if (transactionType == CylaLia.Tools.Documents.TransactionWMS.Draft)
            {
                // Same Draft mapping as the line loader; unmapped workflows keep Draft.
                transactionType = extraFieldConfigReaderManager.SetTransactionTypeFromDraft(bi);
            }

            string sqlQuery = extraFieldConfigReaderManager.GetSQLQueryForTransaction(conn, transactionType, 3);

            if (!string.IsNullOrEmpty(sqlQuery))
            {
                // Only the item is passed to SQLTools; line and udf are null because this is a
                // header-level value.
                bi["HeaderAddtionalField"] = conn.ExecuteScalar<object>(SQLTools.Manager.GetSQLQuery(conn, sqlQuery, bi, null, null, null));
            }
        }

        /// <summary>
        /// Maps a draft's WorkflowID, compared without regard to case, to a concrete transaction
        /// type. Only goodsreceiptpo, goodsreceipt and delivery are mapped; anything else returns
        /// Draft. WorkflowID must not be null, because ToLower is called on it.
        /// </summary>
        private CylaLia.Tools.Documents.TransactionWMS SetTransactionTypeFromDraft(CylaLia.WebAPI.Model.BusinessItem.BusinessItem value)
        {
            // Lowercasing with the invariant culture keeps the match the same under any current
            // culture, for example where "I" would fold to a dotless i.
            switch(value.WorkflowID.ToLower(CultureInfo.InvariantCulture))
            {
                case "goodsreceiptpo": return CylaLia.Tools.Documents.TransactionWMS.GoodsReceiptPO;
                case "goodsreceipt": return CylaLia.Tools.Documents.TransactionWMS.GoodsReceipt;
                case "delivery": return CylaLia.Tools.Documents.TransactionWMS.Delivery;

                default: return CylaLia.Tools.Documents.TransactionWMS.Draft;
            }
        }
    }
}
