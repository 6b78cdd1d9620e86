/*
 * Lists the document kinds the distribution-rule selector can target, with values 1 through 16 in
 * a contiguous run.
 */
namespace CylaLia.ProcessForce.API.Documents.SelectDistributionRule
{
    public enum Objects
    {
        /// <summary>
        /// Zero is named Empty, so a default Objects value means no target has been chosen.
        /// </summary>
        Empty = 0,
        RoutingResources = 1,
        BillOfMaterials = 2,
        BillOfMaterialsResources = 3,
        BillOfMaterialsCoproducts = 4,
        BillOfMaterialsItems = 5,
        BillOfMaterialsScraps = 6,
        ManufacturingOrder = 7,
        ManufacturingOrderCoproducts = 8,
        ManufacturingOrderItems = 9,
        ManufacturingOrderResources = 10,
        ManufacturingOrderScraps = 11,
        PickOrder = 12,
        PickReceipt = 13,
        OperationTimeRecording = 14,
        OperationTimeRecordingAdjustment = 15,
        Operations = 16,
    }
}
