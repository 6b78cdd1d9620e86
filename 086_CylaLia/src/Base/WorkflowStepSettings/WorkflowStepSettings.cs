/*
 * Central access point for per-transaction workflow options. It lists the supported transactions,
 * tells the settings form which option enums each transaction offers, reads option values from the
 * connection's custom configuration and turns them into workflow XML file paths. Option keys are
 * built by prefixing the transaction name and read through CustomConfigurationManager. The path
 * methods map the transaction and the value read to constants in WorkflowStepSettingsConst,
 * logging an error and returning an empty string when no mapping exists. SetOptionBlockManualQty
 * separately decides whether manual quantity entry is blocked and how the quantity box is aligned,
 * and writes both into a default-values object.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools.SQL;
using CylaLia.WebAPI.Model.BusinessItem;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace CylaLia.Base.WorkflowStepSettings
{
    public class WorkflowStepSettings
    {
        /// <summary>
        /// Created lazily on the first access of Manager and then shared; the instance holds only
        /// the cached transaction list and the logger.
        /// </summary>
        private static WorkflowStepSettings _manager { get; set; }

        public static WorkflowStepSettings Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new WorkflowStepSettings();
                }
                return _manager;
            }
        }

        private List<KeyValuePair<TransactionWMS, string>> _ListSupportedTransaction { get; set; }

        public List<KeyValuePair<TransactionWMS, string>> GetListSupportedTransaction()
        {
            // Built once on the first call and cached, so every later call returns the same list
            // object and any change a caller makes to it is seen by all later callers. Nine
            // transactions are listed, each with its display label.
            if (_ListSupportedTransaction == null)
            {

                _ListSupportedTransaction = new List<KeyValuePair<TransactionWMS, string>>();
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.Delivery, "Delivery"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsReceiptPO, "Goods Receipt PO"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsReceipt, "Goods Receipt"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransfer, "Inventory Transfer"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsIssue, "Goods Issue"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PF_PickOrder, "PF Pick Order"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PF_PickReceipt, "PF Pick Receipt"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SAP_IssueForProduction, "SAP Issue for Production"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SAP_ReceiptForProduction, "SAP Receipt for Production"));
            }
            return _ListSupportedTransaction;
        }
        /// <summary>
        /// Get the list of option types that the transaction supports in the settings form
        /// </summary>
        public List<Type> ReturnSupporterOptionForTransactionToLoadForm(TransactionWMS transaction)
        {
            // Transactions without a populated case, PickAndPack included, get an empty list.
            List<Type> result = new List<Type>();
            switch (transaction)
            {
                case TransactionWMS.Delivery:
                    result.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    break;

                case TransactionWMS.GoodsReceiptPO:
                    result.Add(typeof(StepsNewHUWorkflowWithBinEnum));
                    result.Add(typeof(CustomFieldItemTypeEnum));
                    break;

                case TransactionWMS.GoodsReceipt:
                    result.Add(typeof(CustomFieldItemTypeEnum));
                    break;

                case TransactionWMS.InventoryTransfer:
                    result.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    result.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;

                case TransactionWMS.GoodsIssue:
                    result.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    result.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;

                case TransactionWMS.PF_PickOrder:
                    result.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    result.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;

                case TransactionWMS.PF_PickReceipt:
                    result.Add(typeof(CustomFieldItemTypeEnum));
                    break;

                case TransactionWMS.SAP_IssueForProduction:
                    result.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;

                case TransactionWMS.SAP_ReceiptForProduction:
                    result.Add(typeof(CustomFieldItemTypeEnum));
                    break;

                case TransactionWMS.PickAndPack:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Get a value stored in the configuration files included in the general settings line
        /// </summary>
        public T GetValue<T>(WMSConnection conn, TransactionWMS transaction, string key)
        {
            Type enumTypeType = typeof(T);
            // Example: transaction Delivery with key ItemDetailsBatchWorkflow reads the setting
            // "DeliveryItemDetailsBatchWorkflow".
            key = PreparingTransactionKey(transaction, key);
            // Enums and bool have dedicated readers. Any other T takes the ReadValue result
            // through dynamic, so T must be convertible from what ReadValue returns, or the
            // conversion fails at run time.
            if (enumTypeType.IsEnum)
            {
                return CustomConfigurationManager.GetReader(conn).ReadEnumValue<T>(key);
            }
            if (enumTypeType == typeof(bool))
                return (dynamic)CustomConfigurationManager.GetReader(conn).ReadBoolValue(key);
            return (dynamic)CustomConfigurationManager.GetReader(conn).ReadValue(key);
        }

        public string PreparingTransactionKey(TransactionWMS transaction, string key)
        {
            // The enum name and the key are joined with no separator, so the transaction name
            // becomes a plain prefix of the configuration key.
            return transaction.ToString() + key;
        }

        /// <summary>
        /// Get the value of the workflow configuration for the "Batch" item type
        /// </summary>
        public string GetFileWorkflowItemDetailsBatch(WMSConnection conn, TransactionWMS transaction)
        {
            // Reads the configured batch workflow choice for this transaction and resolves it to a
            // file path, which is empty when the pair has no mapping.
            ItemDetailsBatchWorkflowEnum type = GetValue<ItemDetailsBatchWorkflowEnum>(conn, transaction, WorkflowStepSettingsConst.ItemDetailsBatchWorkflow);
            return GetFileWorkflowItemDetailsBatch(transaction, type);
        }

        /// <summary>
        /// Returns the same configured value that GetFileWorkflowItemDetailsBatch reads, as the
        /// enum rather than a path.
        /// </summary>
        public ItemDetailsBatchWorkflowEnum GetItemDetailsBatchWorkflowEnum(WMSConnection conn, TransactionWMS transaction)
        {
            return GetValue<ItemDetailsBatchWorkflowEnum>(conn, transaction, WorkflowStepSettingsConst.ItemDetailsBatchWorkflow);
        }

        private string GetFileWorkflowItemDetailsBatch(TransactionWMS transaction, ItemDetailsBatchWorkflowEnum itemDetailsBatchWorkflowEnum)
        {
            // Only Delivery, InventoryTransfer, GoodsIssue and PF_PickOrder have batch workflow
            // files. Each maps BatchWithLocation to LocationNextBatch,
            // Batch_WithScanningLocationAndValidateQty to BatchNextLocation and the HandlingUnitID
            // variant to BatchWithLocation.
            switch (transaction)
            {
                case TransactionWMS.Delivery:
                    switch (itemDetailsBatchWorkflowEnum)
                    {
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation: return WorkflowStepSettingsConst.WorkflowFile.Delivery.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQty: return WorkflowStepSettingsConst.WorkflowFile.Delivery.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQtyHandlingUnitID: return WorkflowStepSettingsConst.WorkflowFile.Delivery.Batch.BatchWithLocation;
                    }
                    break;

                case TransactionWMS.InventoryTransfer:
                    switch (itemDetailsBatchWorkflowEnum)
                    {
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation: return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQty: return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQtyHandlingUnitID: return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.Batch.BatchWithLocation;
                    }
                    break;

                case TransactionWMS.GoodsIssue:
                    switch (itemDetailsBatchWorkflowEnum)
                    {
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation: return WorkflowStepSettingsConst.WorkflowFile.GoodsIssue.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQty: return WorkflowStepSettingsConst.WorkflowFile.GoodsIssue.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQtyHandlingUnitID: return WorkflowStepSettingsConst.WorkflowFile.GoodsIssue.Batch.BatchWithLocation;
                    }
                    break;

                case TransactionWMS.PF_PickOrder:
                    switch (itemDetailsBatchWorkflowEnum)
                    {
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation: return WorkflowStepSettingsConst.WorkflowFile.PFPickOrder.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQty: return WorkflowStepSettingsConst.WorkflowFile.PFPickOrder.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.Batch_WithScanningLocationAndValidateQtyHandlingUnitID: return WorkflowStepSettingsConst.WorkflowFile.PFPickOrder.Batch.BatchWithLocation;
                    }
                    break;
            }
            // Reached for any other transaction or enum value; callers receive an empty path
            // rather than an exception.
            _log.Error("ItemDetailsBatchWorkflowEnum not found file for transaction");
            return "";
        }

        public string GetFileWorkflowStepsNewHUWithBin(WMSConnection conn, TransactionWMS transaction, out StepsNewHUWorkflowWithBinEnum workflowStepType)
        {
            StepsNewHUWorkflowWithBinEnum type = GetValue<StepsNewHUWorkflowWithBinEnum>(conn, transaction, WorkflowStepSettingsConst.StepsNewHUWorkflowWithBin);
            // The configured choice is also handed back through the out parameter, so the caller
            // can act on it alongside the path.
            workflowStepType = type;
            return GetFileWorkflowStepsNewHUWithBin(transaction, type);
        }

        private string GetFileWorkflowStepsNewHUWithBin(TransactionWMS transaction, StepsNewHUWorkflowWithBinEnum stepsNewHUWorkflowWithBinEnum)
        {
            // The file is selected by transaction; WarehouseTransfer shares the GoodsReceiptPO
            // file.
            switch (transaction)
            {
                // Delivery derives its file from the GRPO one: same folder, same name plus
                // "Delivery". For example, .../MenuTree/NewINSU/LocationNextSUCreation.xml becomes
                // .../MenuTree/NewINSU/LocationNextSUCreationDelivery.xml.
                case TransactionWMS.Delivery: return Path.Combine(Path.GetDirectoryName(WorkflowStepSettingsConst.WorkflowFile.GRPO.NewHUWorkflowWithBin.LocationNextCreation), Path.GetFileNameWithoutExtension(WorkflowStepSettingsConst.WorkflowFile.GRPO.NewHUWorkflowWithBin.LocationNextCreation) + "Delivery" + ".xml");
                case TransactionWMS.InventoryTransfer: return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.NewHUWorkflowWithBin.LocationNextCreation;
                case TransactionWMS.GoodsReceiptPO: return WorkflowStepSettingsConst.WorkflowFile.GRPO.NewHUWorkflowWithBin.LocationNextCreation;
                case TransactionWMS.WarehouseTransfer: return WorkflowStepSettingsConst.WorkflowFile.GRPO.NewHUWorkflowWithBin.LocationNextCreation;
                case TransactionWMS.PickAndPack: return WorkflowStepSettingsConst.WorkflowFile.PickAndPack.NewHUWorkflowWithBin.LocationNextCreation;
            }
            _log.Error("StepsNewHUWorkflowWithBinEnum not found file for transaction");
            return "";
        }

        public int GetValueShowBatchStatus(WMSConnection conn, TransactionWMS transaction)
        {
            // The configured enum is returned as its underlying integer value.
            return (int)GetValue<ShowBatchLockedOrNotAccesibleStatusEnum>(conn, transaction, WorkflowStepSettingsConst.ShowBatchLockedOrNotAccesibleStatus);
        }

        public void SetOptionBlockManualQty(WMSConnection conn, object defaultValues, BusinessItem parent, HttpRequestMessage request)
        {
            // This setting holds an SQL template. It is passed with parent and the request through
            // SQLTools.GetSQLQuery, and the resulting text is the query that is executed.
            var querySelectBlockManual = CustomConfigurationManager.GetReader(conn).ReadValue("CommonBlockManualChangeQuantitySQL");

            querySelectBlockManual = SQLTools.Manager.GetSQLQuery(conn, querySelectBlockManual, parent, null, null, null, request);

            var blockManual = false;
            if (CustomConfigurationManager.GetReader(conn).ReadBoolValue("CommonBlockManualChangeQuantity"))
            {
                // When the CommonBlockManualChangeQuantity flag is on, an empty query blocks
                // manual quantity changes unconditionally; otherwise the query's scalar result
                // must equal "True", ignoring case. With the flag off nothing is blocked.
                if (string.IsNullOrEmpty(querySelectBlockManual) || conn.ExecuteScalar<string>(querySelectBlockManual).Equals("True", StringComparison.InvariantCultureIgnoreCase))
                {
                    blockManual = true;
                }
            }

            // A null parent gives Undefined, which falls into the default alignment branch.
            var type = parent != null ? parent.GetValue("TransactionWMS", TransactionWMS.Undefined) : TransactionWMS.Undefined;
            var upDown = 0;
            // The receipt-like transactions listed first use CenterFull when not blocked, and all
            // others use Default; a blocked quantity yields Center in both branches.
            switch (type)
            {
                case TransactionWMS.GoodsReceiptPO:
                case TransactionWMS.GoodsReceipt:
                case TransactionWMS.PF_PickReceipt:
                case TransactionWMS.SAP_ReceiptForProduction:
                case TransactionWMS.Return:
                case TransactionWMS.WarehouseTransfer:
                    upDown = blockManual ? (int)UpDownAlignQtyBox.Center : (int)UpDownAlignQtyBox.CenterFull;

                    break;

                default:
                    upDown = blockManual ? (int)UpDownAlignQtyBox.Center : (int)UpDownAlignQtyBox.Default;
                    break;
            }

            // defaultValues may be a Dictionary<string, object> or a BusinessItem. Any other
            // object, including null, is left unchanged and the computed values are discarded.
            var collectionEnumer = defaultValues as Dictionary<string, object>;
            if (collectionEnumer != null)
            {
                collectionEnumer["BlockChangeQtyManual"] = blockManual;
                collectionEnumer["UpDownAlignQtyBox"] = upDown;
            }
            else
            {
                var businessItem = defaultValues as BusinessItem;
                if (businessItem != null)
                {
                    businessItem["BlockChangeQtyManual"] = blockManual;
                    businessItem["UpDownAlignQtyBox"] = upDown;
                }
            }
        }

        /// <summary>
        /// NLog logger named WMSServer, used by both file-path mappers to report transaction and
        /// option pairs that have no file.
        /// </summary>
        private Logger _log = LogManager.GetLogger("WMSServer");
    }
}
