/*
 * The values are set explicitly to 1 and 2, so an unset field holds 0, which matches neither
 * member.
 */
namespace CylaLia.BaseLayer.DI {
	public enum OpportunityTypeEnum {
		boOpSales = 1,
		boOpPurchasing = 2
	}
}
