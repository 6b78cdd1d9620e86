/*
 * Steps a pick order scan can return to: document details at 0 or quantity at 1.
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using System.ComponentModel;

namespace CylaLia.Base.Managers
{
    public enum PFPickOrderScanningReturnWorkflowEnum
    {
        [Description("Document Details")]
        MainWorkflow = 0,
        [Description("Quantity")]
        QuantityWorkflow = 1
    }

}
