/*
 * Steps a pick-and-pack scan can return to; values do not follow declaration order: storage info
 * is 0, quantity 1, document details 2.
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using System.ComponentModel;

namespace CylaLia.Base.Managers
{
    public enum PickAndPackScanningReturnWorkflowEnum
    {
        [Description("Document Details")]
        MainWorkflow = 2,
        [Description("Storage Info")]
        StorageInfo = 0,
        [Description("Quantity")]
        QuantityWorkflow = 1
    }

}
