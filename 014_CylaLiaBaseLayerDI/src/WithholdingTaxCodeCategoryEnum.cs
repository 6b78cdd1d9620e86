/*
 * Values 0 and 1 used by WithholdingTaxCodes.Category.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum WithholdingTaxCodeCategoryEnum
	{
		wtcc_Invoice = 0,
		wtcc_Payment = 1
	}
}
