/*
 * Steps a pick receipt scan can return to: NonWorkflow, described as None, is 0; document details
 * is 1; remarks is 2.
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using System.ComponentModel;

namespace CylaLia.Base.Managers
{
    public enum PFPickReceiptScanningReturnWorkflowEnum
    {
        [Description("None")]
        NonWorkflow = 0,
        [Description("Document Details")]
        MainWorkflow = 1,
        [Description("Remarks")]
        RemarksWorkflow = 2
    }

}
