/*
 * Values 0 and 1 used by WithholdingTaxCodes.WithholdingType.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum WithholdingTypeEnum
	{
		wt_VatWithholding = 0,
		wt_IncomeTaxWithholding = 1
	}
}
