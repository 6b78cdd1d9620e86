/*
 * Maps WMS transaction types to their workflow configuration. It provides the supported
 * transactions with their display names, the option enum types a settings form should load for
 * each transaction, and the workflow XML file to use. Each setting is read through
 * CustomConfigReader with a key made of the transaction name followed by a setting name, and
 * GetValue chooses the reader method from the requested type. The file getters read the configured
 * enum value, then map the transaction and that value to a path in WorkflowStepSettingsConst. When
 * nothing matches they log an error and return an empty string. A shared instance, created on
 * first access, is the entry point.
 */
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using NLog;
using System;
using System.Collections.Generic;

namespace CylaLia.Tools.WorkflowStepSettings
{
    public class WorkflowStepSettings
    {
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
        /// <summary>
        /// Cached list of transaction and display-name pairs, filled on the first call to
        /// GetListSupportedTransaction.
        /// </summary>
        private List<KeyValuePair<TransactionWMS, string>> _ListSupportedTransaction { get; set; } 
        public List<KeyValuePair<TransactionWMS, string>> GetListSupportedTransaction()
        {
            // The list is built only once; every later call returns the same list instance, so a
            // change a caller makes to it is seen by all later callers.
            if (_ListSupportedTransaction == null)
            {
                _ListSupportedTransaction = new List<KeyValuePair<TransactionWMS, string>>();
                  
                // Callers receive the entries in the order they are added here.
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GRPO, "Goods Receipt PO"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsReceipt, "Goods Receipt"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.InventoryTransfer, "Inventory Transfer"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.GoodsIssue, "Goods Issue"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.PFPickOrder, "PF Pick Order"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SAPIssueForProduction, "SAP Issue for Production"));
                _ListSupportedTransaction.Add(new KeyValuePair<TransactionWMS, string>(TransactionWMS.SAPReceiptFromProduction, "SAP Receipt for Production"));
            }
            return _ListSupportedTransaction;
        }
        /// <summary>
        /// Returns the enum types whose values a settings form offers for the given transaction.
        /// Delivery, PickAndPack, PFPickReceipt and any unlisted value give an empty list, never
        /// null.
        /// </summary>
        public List<Type> ReturnSupporterOptionForTransactionToLoadForm(TransactionWMS transaction)
        {
            List < Type> options = new List<Type>();
            switch (transaction)
            {
                case TransactionWMS.GRPO:
                    options.Add(typeof(StepsNewHUWorkflowWithBinEnum));
                    options.Add(typeof(CustomFieldItemTypeEnum));
                    break;
                case TransactionWMS.GoodsReceipt:
                    options.Add(typeof(CustomFieldItemTypeEnum));
                    break;
                case TransactionWMS.InventoryTransfer:
                    options.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    options.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;
                case TransactionWMS.GoodsIssue:
                    options.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    options.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;
                case TransactionWMS.PFPickOrder:
                    options.Add(typeof(ItemDetailsBatchWorkflowEnum));
                    options.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;
                case TransactionWMS.SAPIssueForProduction:
                    options.Add(typeof(ShowBatchLockedOrNotAccesibleStatusEnum));
                    break;
                case TransactionWMS.SAPReceiptFromProduction:
                    options.Add(typeof(CustomFieldItemTypeEnum));
                    break;
                case TransactionWMS.Delivery:
                    break;
                case TransactionWMS.PickAndPack:
                    break;
                case TransactionWMS.PFPickReceipt:
                    break;
                default:
                    break;
            }
            return options;
        }
        /// <summary>
        /// Builds the prefixed key and then dispatches on T. Enums go to ReadEnumValue and bool
        /// goes to ReadBoolValue. Any other type goes to ReadValue, whose result is converted to T
        /// through dynamic at run time, so a value that cannot convert to T throws there and not at
        /// compile time.
        /// </summary>
        public T GetValue<T>(TransactionWMS transaction, string key)
        {
            Type t =typeof(T);
            key = PreparingTransactionKey(transaction, key);
            if (t.IsEnum)
            {
                return CustomConfigReader.Manager.ReadEnumValue<T>(key);
            }
            else if (t == typeof(Boolean))
            {
                // The cast goes through object because a bool cannot be cast straight to an
                // unconstrained generic T.
                return (T)(object)CustomConfigReader.Manager.ReadBoolValue(key);
            }
            else 
            {
                return (dynamic)CustomConfigReader.Manager.ReadValue(key);
            }
        }
        public string PreparingTransactionKey(TransactionWMS transaction, string key)
        {
            // For example, GRPO with "StepsNewHUWorkflowWithBin" gives
            // "GRPOStepsNewHUWorkflowWithBin"; for a defined member, the enum's ToString returns
            // the member name.
            return transaction.ToString() + key;
        }
        /// <summary>
        /// Reads the batch workflow order configured for the transaction, then resolves it to a
        /// file through the private overload.
        /// </summary>
        public string GetFileWorkflowItemDetailsBatch(TransactionWMS transaction)
        {
            var workflowType = GetValue<ItemDetailsBatchWorkflowEnum>(transaction, WorkflowStepSettingsConst.ItemDetailsBatchWorkflow);
            return GetFileWorkflowItemDetailsBatch(transaction, workflowType);
        }
        /// <summary>
        /// Only InventoryTransfer, GoodsIssue and PFPickOrder have batch workflow files. Any other
        /// transaction, or an enum value without a case, falls through to the error log and the
        /// empty result.
        /// </summary>
        string GetFileWorkflowItemDetailsBatch(TransactionWMS transaction, ItemDetailsBatchWorkflowEnum itemDetailsBatchWorkflowEnum) 
        {
            switch (transaction)
            {
                case Documents.TransactionWMS.InventoryTransfer:
                    switch (itemDetailsBatchWorkflowEnum )
                    {
                        case ItemDetailsBatchWorkflowEnum.LocationNextBatch:
                            return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.BatchNextLocation:
                             return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation:
                             return WorkflowStepSettingsConst.WorkflowFile.InventoryTransfer.Batch.BatchWithLocation;
                        default:
                            break;
                    }
                    break;
                case Documents.TransactionWMS.GoodsIssue:
                    switch (itemDetailsBatchWorkflowEnum)
                    {
                        case ItemDetailsBatchWorkflowEnum.LocationNextBatch:
                            return WorkflowStepSettingsConst.WorkflowFile.GoodsIssue.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.BatchNextLocation:
                            return WorkflowStepSettingsConst.WorkflowFile.GoodsIssue.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation:
                            return WorkflowStepSettingsConst.WorkflowFile.GoodsIssue.Batch.BatchWithLocation;
                        default:
                            break;
                    }
                    break;
                case Documents.TransactionWMS.PFPickOrder:
                    switch (itemDetailsBatchWorkflowEnum)
                    {
                        case ItemDetailsBatchWorkflowEnum.LocationNextBatch:
                            return WorkflowStepSettingsConst.WorkflowFile.PFPickOrder.Batch.LocationNextBatch;
                        case ItemDetailsBatchWorkflowEnum.BatchNextLocation:
                            return WorkflowStepSettingsConst.WorkflowFile.PFPickOrder.Batch.BatchNextLocation;
                        case ItemDetailsBatchWorkflowEnum.BatchWithLocation:
                            return WorkflowStepSettingsConst.WorkflowFile.PFPickOrder.Batch.BatchWithLocation;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            // Reached only when no case has returned; a missing file is reported as an empty path,
            // not an exception, so callers have to test for "".
            _log.Error("ItemDetailsBatchWorkflowEnum not found file for transaction");
            return ""; 
        }
        /// <summary>
        /// The out parameter hands the configured enum value back, so the caller learns the chosen
        /// step order along with the file path.
        /// </summary>
        public string GetFileWorkflowStepsNewHUWithBin(TransactionWMS transaction, out StepsNewHUWorkflowWithBinEnum workflowStepType)
        {
            var workflowType = GetValue<StepsNewHUWorkflowWithBinEnum>(transaction, WorkflowStepSettingsConst.StepsNewHUWorkflowWithBin);
            workflowStepType = workflowType;
            return GetFileWorkflowStepsNewHUWithBin(transaction, workflowType);
        }
        /// <summary>
        /// Only GRPO is mapped here. CreationAfterBin, an unlisted value and every other
        /// transaction end in the error log and an empty string.
        /// </summary>
        string GetFileWorkflowStepsNewHUWithBin(TransactionWMS transaction, StepsNewHUWorkflowWithBinEnum stepsNewHUWorkflowWithBinEnum)
        {
            switch (transaction)
            {
                case Documents.TransactionWMS.GRPO:
                    switch (stepsNewHUWorkflowWithBinEnum)
                    {
                        case StepsNewHUWorkflowWithBinEnum.LocationNextCreation:
                            return WorkflowStepSettingsConst.WorkflowFile.GRPO.NewHUWorkflowWithBin.LocationNextCreation;
                        case StepsNewHUWorkflowWithBinEnum.CreationNextLocation:
                            return WorkflowStepSettingsConst.WorkflowFile.GRPO.NewHUWorkflowWithBin.CreationNextLocation;
                        case StepsNewHUWorkflowWithBinEnum.CreationAfterBin:
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            _log.Error("StepsNewHUWorkflowWithBinEnum not found file for transaction");
            return "";
        }
        /// <summary>
        /// Returns the configured ShowBatchLockedOrNotAccesibleStatusEnum value as its underlying
        /// integer.
        /// </summary>
        public int GetValueShowBatchStatus(TransactionWMS transaction)
        {
            return (int)GetValue<ShowBatchLockedOrNotAccesibleStatusEnum>(transaction, WorkflowStepSettingsConst.ShowBatchLockedOrNotAccesibleStatus);
        }

        /// <summary>
        /// Instance logger named "WMSServer", written to only by the two private file mappers when
        /// no file matches.
        /// </summary>
        private Logger _log = LogManager.GetLogger("WMSServer");
    }
    /// <summary>
    /// Setting-name suffixes that PreparingTransactionKey joins to a transaction name to form
    /// configuration keys, plus nested classes that hold the workflow file paths.
    /// </summary>
    public class WorkflowStepSettingsConst
    {
        public const string ItemDetailsBatchWorkflow = "ItemDetailsBatchWorkflow";
        public const string StepsNewHUWorkflowWithBin = "StepsNewHUWorkflowWithBin";
        public const string ShowBatchLockedOrNotAccesibleStatus = "ShowBatchLockedOrNotAccesibleStatus";
        public const string CustomFieldBatchWorkflow = "CustomFieldBatchWorkflow";
        /// <summary>
        /// The nesting follows transaction and then setting. Each static path is set when its class
        /// is initialized, by joining the workflow folder returned by FileTools.GetWorkflowFolder
        /// with a relative path, so a later change to that folder does not affect paths already
        /// built.
        /// </summary>
        public class WorkflowFile
        {
            public class GRPO
            {
                public class NewHUWorkflowWithBin
                {
                    /// <summary>
                    /// The GRPO relative paths use forward slashes, while the other transactions'
                    /// paths below use backslashes.
                    /// </summary>
                    public static string LocationNextCreation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"MenuTree/NewINSU/LocationNextSUCreation.xml");
                    public static string CreationNextLocation= System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"MenuTree/NewINSU/SUCreationNextLocation.xml");
                }
            }
            public class InventoryTransfer
            {
                public class Batch
                {
                    /// <summary>
                    /// For all three transactions, LocationNextBatch points to the transaction's
                    /// general item file and not to a file in its Batch subfolder.
                    /// </summary>
                    public static string LocationNextBatch = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"InventoryTransfer\TransferItem.xml");
                    public static string BatchNextLocation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"InventoryTransfer\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"InventoryTransfer\Batch\BatchWithLocation.xml");
                }
            }
            public class GoodsIssue
            {
                public class Batch
                {
                    public static string LocationNextBatch = System.IO.Path.Combine(FileTools.GetWorkflowFolder(),@"GoodsIssue\issueItem.xml");
                    public static string BatchNextLocation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"GoodsIssue\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"GoodsIssue\Batch\BatchWithLocation.xml");
                }
            }
            public class PFPickOrder
            {
                public class Batch
                {
                    public static string LocationNextBatch = System.IO.Path.Combine(FileTools.GetWorkflowFolder(),@"PFPickOrder\PFPickOrderItem.xml");
                    public static string BatchNextLocation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"PFPickOrder\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = System.IO.Path.Combine(FileTools.GetWorkflowFolder(), @"PFPickOrder\Batch\BatchWithLocation.xml");
                }
            }
        }
    }
}
