/*
 * Explicit values 0, 59, 60 and 202, matching ResourceCapacityOwningTypeEnum number for number.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacitySourceTypeEnum
	{
		rcstNone = 0,
		rcstReceiptFromProduction = 59,
		rcstIssueForProduction = 60,
		rcstProductionOrder = 202
	}
}
