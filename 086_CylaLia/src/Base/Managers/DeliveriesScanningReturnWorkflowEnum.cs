/*
 * Steps a delivery scan can return to: document details at 0 or quantity at 1.
 */
namespace CylaLia.Base.Managers
{
    using System.ComponentModel;

    public enum DeliveriesScanningReturnWorkflowEnum
    {
        [Description("Document Details")]
        MainWorkflow = 0,
        [Description("Quantity")]
        QuantityWorkflow = 1
    }

}
