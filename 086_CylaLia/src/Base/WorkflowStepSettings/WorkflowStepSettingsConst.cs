/*
 * Holds the configuration key suffixes and the workflow XML paths that WorkflowStepSettings
 * chooses between. The keys are appended to a transaction name before lookup. The paths are
 * grouped in nested classes by transaction, then by option (Batch or NewHUWorkflowWithBin). Each
 * is built with Path.Combine from the folder returned by FileTools.GetWorkflowFolder(10, 10, "")
 * and a relative file path.
 */
using System.IO;

namespace CylaLia.Base.WorkflowStepSettings
{
    public class WorkflowStepSettingsConst
    {
        /// <summary>
        /// Key suffixes only: GetValue prefixes them with the transaction name, so each transaction
        /// has its own setting, for example GoodsIssueShowBatchLockedOrNotAccesibleStatus.
        /// </summary>
        public const string ItemDetailsBatchWorkflow = "ItemDetailsBatchWorkflow";
        public const string StepsNewHUWorkflowWithBin = "StepsNewHUWorkflowWithBin";
        public const string ShowBatchLockedOrNotAccesibleStatus = "ShowBatchLockedOrNotAccesibleStatus";
        public const string CustomFieldBatchWorkflow = "CustomFieldBatchWorkflow";

        /// <summary>
        /// The static path fields are computed once per nested class, no later than that class's
        /// first use, and kept for the rest of the process.
        /// </summary>
        public class WorkflowFile
        {
            public class GRPO
            {
                public class NewHUWorkflowWithBin
                {
                    /// <summary>
                    /// Also the base for the Delivery NewHU file, which WorkflowStepSettings
                    /// derives by appending "Delivery" to this file's name.
                    /// </summary>
                    public static string LocationNextCreation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), "MenuTree/NewINSU/LocationNextSUCreation.xml");
                    public static string CreationNextLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), "MenuTree/NewINSU/SUCreationNextLocation.xml");
                }
            }

            public class Delivery
            {
                public class Batch
                {
                    /// <summary>
                    /// Delivery's LocationNextBatch points at a file directly in the Delivery
                    /// folder, while the other two batch files live under Delivery\Batch.
                    /// </summary>
                    public static string LocationNextBatch = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"Delivery\deliverItem.xml");
                    public static string BatchNextLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"Delivery\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"Delivery\Batch\BatchWithLocation.xml");
                }
            }

            public class InventoryTransfer
            {
                public class Batch
                {
                    public static string LocationNextBatch = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"InventoryTransfer\TransferItem.xml");
                    public static string BatchNextLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"InventoryTransfer\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"InventoryTransfer\Batch\BatchWithLocation.xml");
                }

                public class NewHUWorkflowWithBin
                {
                    /// <summary>
                    /// Used for InventoryTransfer; GoodsReceiptPO and WarehouseTransfer use the
                    /// GRPO file instead.
                    /// </summary>
                    public static string LocationNextCreation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), "MenuTree/NewINSU/LocationNextSUCreationInvTr.xml");
                }
            }

            public class GoodsIssue
            {
                public class Batch
                {
                    public static string LocationNextBatch = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"GoodsIssue\issueItem.xml");
                    public static string BatchNextLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"GoodsIssue\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"GoodsIssue\Batch\BatchWithLocation.xml");
                }
            }

            public class PFPickOrder
            {
                public class Batch
                {
                    public static string LocationNextBatch = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"PFPickOrder\PFPickOrderItem.xml");
                    public static string BatchNextLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"PFPickOrder\Batch\BatchNextLocation.xml");
                    public static string BatchWithLocation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), @"PFPickOrder\Batch\BatchWithLocation.xml");
                }
            }

            public class PickAndPack
            {
                public class NewHUWorkflowWithBin
                {
                    /// <summary>
                    /// Used by PickAndPack; unlike the NewINSU files, it sits under PickAndPack/SU.
                    /// </summary>
                    public static string LocationNextCreation = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), "PickAndPack/SU/LocationNextSUCreation.xml");
                }
            }
        }
    }
}
