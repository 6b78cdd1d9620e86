/*
 * Reads a workflow choice from custom configuration and turns it into a flag that tells a screen
 * where to go after a step finishes. Each method gets a reader for the given connection, reads one
 * enum setting, and writes the mapped value into the object passed in, overwriting any earlier
 * value under that key. SetReturnWorkflowSteps writes to a dictionary under a setting key chosen
 * by the caller. The other methods write to a BusinessItem under fixed setting keys.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Collections.Generic;

namespace CylaLia.Base.Managers
{
    public class ReturnWorkFlowManager
    {
        /// <summary>
        /// Created on the first read of Manager and then reused for every later call.
        /// </summary>
        private static ReturnWorkFlowManager _returnWorkFlowManager = null;
        public static ReturnWorkFlowManager Manager
        {
            get
            {
                if (_returnWorkFlowManager == null)
                {
                    _returnWorkFlowManager = new ReturnWorkFlowManager();
                }
                return _returnWorkFlowManager;
            }
        }

        /// <summary>
        /// Writes true under "ReturnMainWorkflow" only for MainWorkflow. ItemDetailsWorkflow and
        /// any unlisted value both give false.
        /// </summary>
        public void SetReturnWorkflowSteps(WMSConnection conn, Dictionary<string, object> value,string configKey)
        {
            var _config = CustomConfigurationManager.GetReader(conn);

            var returnWorkflowValue = _config.ReadEnumValue<ReturnWorkflowEnum>(configKey);
            switch (returnWorkflowValue)
            {
                case ReturnWorkflowEnum.MainWorkflow:
                    value["ReturnMainWorkflow"] = true;
                    break;
                case ReturnWorkflowEnum.ItemDetailsWorkflow:
                    value["ReturnMainWorkflow"] = false;
                    break;
                default:
                    value["ReturnMainWorkflow"] = false;
                    break;

            }
        }
        /// <summary>
        /// Writes a bool: false only for QuantityWorkflow. MainWorkflow and any unlisted value
        /// return to the document details (true).
        /// </summary>
        public void SetPFPickOrderScanningReturnWorkflow(WMSConnection conn, BusinessItem value)
        {
            var _config = CustomConfigurationManager.GetReader(conn);

            var returnWorkflowValue = _config.ReadEnumValue<PFPickOrderScanningReturnWorkflowEnum>("PFPickOrderAfterScanningReturn");
            switch (returnWorkflowValue)
            {
                case PFPickOrderScanningReturnWorkflowEnum.MainWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = true;
                    break;
                case PFPickOrderScanningReturnWorkflowEnum.QuantityWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = false;
                    break;
                default:
                    value["AfterScanningReturnToDocumentDetails"] = true;
                    break;

            }
        }

        /// <summary>
        /// Unlike the order and SU methods, this one stores an int under
        /// "AfterScanningReturnToDocumentDetails": 0 for NonWorkflow, 1 for MainWorkflow, 2 for
        /// RemarksWorkflow. Unlisted values fall back to 0, so readers of this key must expect an
        /// integer, not a bool.
        /// </summary>
        public void SetPFPickReceiptScanningReturnWorkflow(WMSConnection conn, BusinessItem value)
        {
            var _config = CustomConfigurationManager.GetReader(conn);

            var returnWorkflowValue = _config.ReadEnumValue<PFPickReceiptScanningReturnWorkflowEnum>("PFPickReceipAfterScanningReturn");
            switch (returnWorkflowValue)
            {
                case PFPickReceiptScanningReturnWorkflowEnum.NonWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = 0;
                    break;
                case PFPickReceiptScanningReturnWorkflowEnum.MainWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = 1;
                    break;
                case PFPickReceiptScanningReturnWorkflowEnum.RemarksWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = 2;
                    break;
                default:
                    value["AfterScanningReturnToDocumentDetails"] = 0;
                    break;

            }
        }

        /// <summary>
        /// Same mapping as the pick order method, under its own setting key: QuantityWorkflow gives
        /// false, and anything else gives true.
        /// </summary>
        public void SetSUScanningReturnWorkflow(WMSConnection conn, BusinessItem value)
        {
            var _config = CustomConfigurationManager.GetReader(conn);

            var returnWorkflowValue = _config.ReadEnumValue<DeliveriesScanningReturnWorkflowEnum>("SUAfterScanningReturn");
            switch (returnWorkflowValue)
            {
                case DeliveriesScanningReturnWorkflowEnum.MainWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = true;
                    break;
                case DeliveriesScanningReturnWorkflowEnum.QuantityWorkflow:
                    value["AfterScanningReturnToDocumentDetails"] = false;
                    break;
                default:
                    value["AfterScanningReturnToDocumentDetails"] = true;
                    break;

            }
        }

        /// <summary>
        /// The stored codes do not follow the case order. QuantityWorkflow maps to 0, StorageInfo
        /// to 1 and MainWorkflow to 2, and any unlisted value behaves like StorageInfo (1).
        /// </summary>
        public void SetPickAndPackScanningReturnWorkflow(WMSConnection conn, BusinessItem value)
        {
            var _config = CustomConfigurationManager.GetReader(conn);

            var returnWorkflowValue = _config.ReadEnumValue<PickAndPackScanningReturnWorkflowEnum>("PickAndPackAfterScanningReturn");
            switch (returnWorkflowValue)
            {
                case PickAndPackScanningReturnWorkflowEnum.StorageInfo:
                    value["AfterScanningReturnToStorageInfo"] = 1;
                    break;
                case PickAndPackScanningReturnWorkflowEnum.QuantityWorkflow:
                    value["AfterScanningReturnToStorageInfo"] = 0;
                    break;
                case PickAndPackScanningReturnWorkflowEnum.MainWorkflow:
                    value["AfterScanningReturnToStorageInfo"] = 2;
                    break;
                default:
                    value["AfterScanningReturnToStorageInfo"] = 1;
                    break;

            }
        }
    }
}
