/*
 * Integer values 0 to 3 used by WithholdingTaxCodes.BaseType.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum WithholdingTaxCodeBaseTypeEnum
	{
		wtcbt_Gross = 0,
		wtcbt_Net = 1,
		wtcbt_VAT = 2,
		wtcbt_Gross_VAT = 3
	}
}
