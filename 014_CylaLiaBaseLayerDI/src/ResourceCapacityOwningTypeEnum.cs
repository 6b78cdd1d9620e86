/*
 * Explicit values 0, 59, 60 and 202, matching ResourceCapacitySourceTypeEnum member for member.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacityOwningTypeEnum
	{
		rcotNone = 0,
		rcotReceiptFromProduction = 59,
		rcotIssueForProduction = 60,
		rcotProductionOrder = 202
	}
}
