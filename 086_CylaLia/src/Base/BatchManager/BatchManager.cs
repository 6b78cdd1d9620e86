/*
 * Decides whether a batch picked for a warehouse transaction breaks the configured batch queue
 * order, and how to react if it does. CheckBatchQueue is the entry point. It checks a global
 * configuration flag and may look up the bin from the batch. It then uses DoCheckBatchQueue to
 * test whether the transaction, warehouse and bin are covered by the per-connection
 * BatchManagerModel, and asks BatchTools for the queue result. When that result is not valid,
 * settings are resolved at bin, warehouse or default level and turned into a confirmation response
 * or a thrown exception. The lookup helpers log and return empty models instead of null, so the
 * chained calls never need null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Batches;
using CylaLia.Base.Extensions.Warehouse;
using static CylaLia.Base.Tools.BatchTools;
using CylaLia.Connection;
using CylaLia.Tools.BatchManager;
using CylaLia.Tools.BatchManager.Settings;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Translations;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Tools.Extensions;
using NLog;
using BatchTools = CylaLia.Base.Tools.BatchTools;

namespace CylaLia.Base.BatchManager
{
    public class BatchManager
    {
        private Logger _log = LogManager.GetLogger("CylaLia WMS Server");

        /// <summary>
        /// Backing store for the shared instance; it stays null until Manager is first read.
        /// </summary>
        private static BatchManager _manager { get; set; }

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static BatchManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new BatchManager();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Hands out BatchQuery's own shared Manager instance rather than holding a separate copy.
        /// </summary>
        public BatchQuery BatchQuery
        {
            get { return CylaLia.Base.BatchManager.BatchQuery.Manager; }
        }

        /// <summary>
        /// Returns StatusOK true with no message unless every gate passes and the queue result is
        /// invalid. In that case the outcome comes from ReturnBatchManagerMessage, which can also
        /// throw.
        /// </summary>
        public BatchManagerMessage CheckBatchQueue(WMSConnection conn, BusinessItem parent, BusinessItem value,
            TransactionWMS transactionWMS, string itemCode, string batchNumber, bool ignoreQuestion,
            string whsCode, string binCode = "")
        {
            BatchManagerMessage b = new BatchManagerMessage
            {
                StatusOK = true,
            };

            // When the ManagerBatchQueueManagerEnable flag is off, nothing else is checked and the
            // OK message is returned.
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("ManagerBatchQueueManagerEnable"))
            {
                // The bin is looked up only when a batch is given, the question is not ignored, no
                // bin was passed and the warehouse uses bins. A caller-supplied bin is used as is.
                if (!string.IsNullOrEmpty(batchNumber) && !ignoreQuestion &&
                    string.IsNullOrEmpty(binCode) && conn.BinEnabled(whsCode))
                {
                    int absEntry = conn.GetIsOneBinAbsBatchNumber(itemCode, batchNumber, whsCode);
                    binCode = conn.BinCode(absEntry);
                    // If the batch does not resolve to a bin code, the check is skipped and OK is
                    // returned.
                    if (string.IsNullOrEmpty(binCode))
                        return b;
                }

                if (DoCheckBatchQueue(conn, transactionWMS, batchNumber, ignoreQuestion, whsCode, binCode))
                {
                    SimpleBusinessItem queueResult;

                    // The parent takes precedence over the line. When both are null, the check is
                    // logged and skipped.
                    if (parent != null)
                    {
                        queueResult = BatchTools.Manager.CheckBatchQueueWithParent(transactionWMS, conn, parent,
                            batchNumber, itemCode, whsCode, new List<string>());
                    }
                    else if (value != null)
                    {
                        queueResult = BatchTools.Manager.CheckBatchQueueWithLine(transactionWMS, conn, value,
                            batchNumber, itemCode, whsCode, new List<string>());
                    }
                    else
                    {
                        _log.Error("CheckBatchQueue - Parent and value in method is null. The action check was omitted ");
                        return b;
                    }

                    // Only a Valid header of 0 counts as a queue violation; any other value leaves
                    // b as OK.
                    if (queueResult.Header["Valid"] == 0)
                    {
                        SettingBatchManager s;
                        BatchQueueType batchQueueType = conn.GetBatchQueueType(itemCode);
                        // A bin code, whether passed in or resolved above, selects bin-level
                        // settings; otherwise warehouse-level settings are used.
                        if (string.IsNullOrEmpty(binCode))
                        {
                            s = GetSettingsForWhsAndTransaction(conn, transactionWMS, whsCode);
                        }
                        else
                        {
                            s = GetSettingsForBinAndTransaction(conn, transactionWMS, whsCode, binCode);
                        }

                        b = ReturnBatchManagerMessage(conn, s, queueResult, whsCode, batchQueueType);
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Turns a failed queue check into a reply marked not OK that must be returned to the
        /// caller. ActionValue 1 builds a confirmation that carries the configured
        /// LoginAuthorization. ActionValue 2 blocks the operation by throwing. Any other value
        /// builds a confirmation with an empty authorization string.
        /// </summary>
        private BatchManagerMessage ReturnBatchManagerMessage(WMSConnection conn,
            SettingBatchManager settingBatchManager, SimpleBusinessItem queueResult, string whsCode,
            BatchQueueType batchQueueType)
        {
            Translator tran = conn.Translator();
            BatchManagerMessage b = new BatchManagerMessage()
            {
                StatusOK = false,
                StatusReturnMessage = true
            };

            if (settingBatchManager.ActionValue == 1)
            {
                b.MessageReturn = BatchTools.Manager.ReturnBatchQueueConfirmation(conn, queueResult,
                    whsCode, batchQueueType, settingBatchManager.LoginAuthorization);
            }
            else if (settingBatchManager.ActionValue == 2)
            {
                // The placeholders differ by branch. Without bins, {0} is DistNumber and {1} the
                // queue type. With bins, {0} is DistNumber, {1} the Loc header and {2} the queue
                // type.
                throw new Exception(!conn.BinEnabled(whsCode)
                    ? string.Format(tran.Translate("First batch on {1} it '{0}'"), queueResult.Header["DistNumber"],
                        batchQueueType.ToString())
                    : string.Format(tran.Translate("First batch on {2} it '{0}' on bin '{1}'"), queueResult.Header["DistNumber"],
                        queueResult.Header["Loc"], batchQueueType.ToString()));
            }
            else
            {
                b.MessageReturn =
                    BatchTools.Manager.ReturnBatchQueueConfirmation(conn, queueResult, whsCode, batchQueueType, "");
            }


            return b;
        }

        #region CheckBatchQueue

        /// <summary>
        /// All of these must hold: a non-empty batch number, the question not ignored, and the
        /// transaction enabled. The warehouse and bin must also be covered, either by the
        /// CopyAllWhsAndBin default or by an explicit entry. For example, an empty batchNumber
        /// returns false before any configuration is read.
        /// </summary>
        public bool DoCheckBatchQueue(WMSConnection conn, TransactionWMS transactionWMS, string batchNumber,
            bool ignoreQuestion, string whsCode, string binCode = "")
        {
            if (!string.IsNullOrEmpty(batchNumber) &&
                !ignoreQuestion && DoCheckTransactionEnableBatchQueue(conn, transactionWMS))
            {
                if (CheckedWhsAllWhsAndBin(conn) || CheckedWhsAndBinForTransaction(conn, transactionWMS, whsCode, binCode))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A transaction is enabled either globally through AllTransaction or by its name appearing
        /// in ListEnableTransaction.
        /// </summary>
        private bool DoCheckTransactionEnableBatchQueue(WMSConnection conn, TransactionWMS transactionWMS)
        {
            if (CheckedAllTransactions(conn) || CheckedTransaction(conn, transactionWMS))
                return true;

            return false;
        }

        /// <summary>
        /// The null-conditional chain plus == true treats a missing model or missing defaults as
        /// false.
        /// </summary>
        private bool CheckedAllTransactions(WMSConnection conn)
        {
            if (BatchManagerModel.Manager(conn)?.DefaultSettings?.AllTransaction == true)
                return true;

            return false;
        }

        private bool CheckedWhsAllWhsAndBin(WMSConnection conn)
        {
            if (BatchManagerModel.Manager(conn)?.DefaultSettings?.CopyAllWhsAndBin == true)
                return true;

            return false;
        }

        /// <summary>
        /// Matches the enum's ToString name against the stored strings, ignoring case.
        /// </summary>
        private bool CheckedTransaction(WMSConnection conn, TransactionWMS transactionWMS)
        {
            if (BatchManagerModel.Manager(conn)?.ListEnableTransaction?.Exists(
                    prp => prp.Equals(transactionWMS.ToString(), StringComparison.InvariantCultureIgnoreCase)) == true)
                return true;

            return false;
        }

        /// <summary>
        /// Requires a matching transaction model and an enabled warehouse entry. A warehouse
        /// without bins, or one marked AllBin, passes regardless of binCode. Otherwise the bin must
        /// be listed and enabled.
        /// </summary>
        private bool CheckedWhsAndBinForTransaction(WMSConnection conn, TransactionWMS transactionWMS, string whsCode,
            string binCode)
        {
            BatchManagerTransactionModel transactionModel =
                BatchManagerModel.Manager(conn)?.ListTransactionModel?.FirstOrDefault(
                    prp => prp.TransactionType == transactionWMS);
            if (transactionModel != null)
            {
                BatchManagerWhsModel whsModel = transactionModel.ListWhsModel?.FirstOrDefault(
                    prp => prp.WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                if (whsModel != null && whsModel.Enabled)
                {
                    if (!whsModel.BinEnabled || whsModel.AllBin)
                        return true;

                    BatchManagerBinModel binModel =
                        whsModel.ListBinModel?.FirstOrDefault(prp =>
                            prp.BinCode.Equals(binCode, StringComparison.InvariantCultureIgnoreCase));
                    if (binModel != null)
                        if (binModel.Enabled)
                            return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When no defaults exist, this logs and returns a fresh SettingBatchManager, so callers
        /// always receive an object.
        /// </summary>
        private SettingBatchManager GetDefaultSettings(WMSConnection conn)
        {
            if (BatchManagerModel.Manager(conn)?.DefaultSettings != null)
                return BatchManagerModel.Manager(conn).DefaultSettings;

            _log.Error("Default settings is null");
            return new SettingBatchManager();
        }

        /// <summary>
        /// Precedence: the global CopyAllWhsAndBin flag or the warehouse's CopyDefaultSettings
        /// selects the defaults. Otherwise the warehouse's own Settings are used, and if those are
        /// null the defaults are used after logging.
        /// </summary>
        private SettingBatchManager GetSettingsForWhsAndTransaction(WMSConnection conn, TransactionWMS transactionWMS, string whsCode)
        {
            BatchManagerWhsModel batchManagerWhsModel = GetBatchBatchManagerWhsModel(
                GetBatchManagerTransactionModel(conn, transactionWMS), whsCode);
            if (CheckedWhsAllWhsAndBin(conn) || batchManagerWhsModel.CopyDefaultSettings)
            {
                return GetDefaultSettings(conn);
            }
            if (batchManagerWhsModel.Settings != null)
            {
                return batchManagerWhsModel.Settings;
            }

            _log.Error("Settings For Whs And Transaction is null");
            return GetDefaultSettings(conn);
        }

        /// <summary>
        /// Precedence: the global CopyAllWhsAndBin flag first, then delegation to warehouse
        /// resolution when the warehouse is AllBin or the bin copies warehouse settings. After that
        /// come the bin's CopyDefaultSettings, then the bin's own Settings, and finally the logged
        /// default fallback.
        /// </summary>
        private SettingBatchManager GetSettingsForBinAndTransaction(WMSConnection conn, TransactionWMS transactionWMS, string whsCode,
            string binCode)
        {
            BatchManagerWhsModel batchManagerWhsModel = GetBatchBatchManagerWhsModel(
                GetBatchManagerTransactionModel(conn, transactionWMS), whsCode);
            BatchManagerBinModel batchManagerBinModel = GetBatchBatchManagerBinModel(
                GetBatchBatchManagerWhsModel(
                    GetBatchManagerTransactionModel(conn, transactionWMS), whsCode), binCode);

            if (CheckedWhsAllWhsAndBin(conn))
            {
                return GetDefaultSettings(conn);
            }
            // Delegating here repeats the global flag check in GetSettingsForWhsAndTransaction,
            // but that check has already failed by this point, so it has no effect.
            if (batchManagerWhsModel.AllBin || batchManagerBinModel.CopyWhsSettings)
            {
                return GetSettingsForWhsAndTransaction(conn, transactionWMS, whsCode);
            }
            if (batchManagerBinModel.CopyDefaultSettings)
            {
                return GetDefaultSettings(conn);
            }
            if (batchManagerBinModel.Settings != null)
            {
                return batchManagerBinModel.Settings;
            }

            _log.Error("Settings For Bin And Transaction is null");
            return GetDefaultSettings(conn);
        }

        /// <summary>
        /// A missing transaction entry yields a placeholder with only TransactionType set, so the
        /// warehouse lookup can still run on it.
        /// </summary>
        private BatchManagerTransactionModel GetBatchManagerTransactionModel(WMSConnection conn,
            TransactionWMS transactionWMS)
        {
            BatchManagerTransactionModel transactionModel =
                BatchManagerModel.Manager(conn)?.ListTransactionModel?.FirstOrDefault(
                    prp => prp.TransactionType == transactionWMS);
            if (transactionModel != null)
            {
                return transactionModel;
            }

            _log.Error("Batch Manager Transaction Model is null");
            return new BatchManagerTransactionModel { TransactionType = transactionWMS };
        }

        private BatchManagerWhsModel GetBatchBatchManagerWhsModel(
            BatchManagerTransactionModel batchManagerTransactionModel, string whsCode)
        {
            // The ?. guards a null ListWhsModel, including the one in the placeholder transaction
            // model. The match ignores case.
            BatchManagerWhsModel subModel = batchManagerTransactionModel.ListWhsModel?.FirstOrDefault(
                prp => prp.WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
            if (subModel != null)
            {
                return subModel;
            }

            _log.Error("Batch Manager Whs Model is null");

            // An empty warehouse model is returned instead of null so that property reads in the
            // settings resolvers do not need null checks.
            return new BatchManagerWhsModel();
        }

        private BatchManagerBinModel GetBatchBatchManagerBinModel(
            BatchManagerWhsModel batchManagerWhsModel, string binCode)
        {
            BatchManagerBinModel subModel = batchManagerWhsModel.ListBinModel?.FirstOrDefault(
                prp => prp.BinCode.Equals(binCode, StringComparison.InvariantCultureIgnoreCase));
            if (subModel != null)
            {
                return subModel;
            }

            _log.Error("Batch Manager Bin Model is null");

            // An empty bin model plays the same role for bin codes that are not configured.
            return new BatchManagerBinModel();
        }
        #endregion
    }
}
