/*
 * Batch workflow choices for item details, valued 0 to 5 in order. The last three have no
 * Description attribute, so code that reads that attribute finds none for them.
 */
using System.ComponentModel;

namespace CylaLia.Tools.Documents
{
    public enum ItemDetailsBatchWorkflowEnum
    {
        [Description("Bin selection -> Batch selection")]
        LocationNextBatch,
        [Description("Batch selection -> Bin selection")]
        BatchNextLocation,
        [Description("Batch with Bin location")]
        BatchWithLocation,
        Batch_WithScanningLocationAndValidateQty,
        Batch_WithScanningLocationAndValidateQtyHandlingUnitID,
        CreateNewBatch,
    }
}
