/*
 * Explicit values 0 and 60, where 60 matches rcstIssueForProduction and rcotIssueForProduction.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacityRevertedTypeEnum
	{
		rcrtNone = 0,
		rcrtIssueForProduction = 60
	}
}
