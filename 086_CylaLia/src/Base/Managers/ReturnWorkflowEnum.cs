/*
 * Steps a return workflow can go back to: document details at 0 or item details at 1.
 */
using CylaLia.Base.WorkflowStepSettings.Factory;
using System.ComponentModel;

namespace CylaLia.Base.Managers
{
    public enum ReturnWorkflowEnum
    {
        [Description("Document Details")]
        MainWorkflow = 0,
        [Description("Item Details")]
        ItemDetailsWorkflow = 1
    }
}
