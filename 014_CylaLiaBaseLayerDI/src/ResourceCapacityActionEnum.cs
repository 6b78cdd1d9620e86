/*
 * Nine actions valued 0 to 8: rcaUnknown at 0, followed by production order, issue and receipt
 * actions in declared order.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacityActionEnum
	{
		rcaUnknown,
		rcaProductionOrderCreate,
		rcaProductionOrderClose,
		rcaProductionOrderReschedule,
		rcaProductionOrderAddLine,
		rcaProductionOrderDeleteLine,
		rcaProductionOrderUpdateLine,
		rcaIssueForProductionCreate,
		rcaReceiptFromProductionCreate
	}
}
