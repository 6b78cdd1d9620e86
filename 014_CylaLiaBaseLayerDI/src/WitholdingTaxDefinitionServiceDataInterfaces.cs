/*
 * Selector values 0 to 12 for WitholdingTaxDefinitionService.GetDataInterface. Every type except
 * WTDCode appears twice, once as a collection and once as a single entry.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum WitholdingTaxDefinitionServiceDataInterfaces
	{
		wtdsWTDCode = 0,
		wtdsWTDEffectiveDateCollection = 1,
		wtdsWTDEffectiveDate = 2,
		wtdsWTDValueRangeCollection = 3,
		wtdsWTDValueRange = 4,
		wtdsWTDBPCollection = 5,
		wtdsWTDBP = 6,
		wtdsWTDItemCollection = 7,
		wtdsWTDItem = 8,
		wtdsWTDFreightCollection = 9,
		wtdsWTDFreight = 10,
		/// <summary>
		/// The values for the key collection and the single key match the types that AddWTDCode
		/// returns and Get takes.
		/// </summary>
		wtdsWTDCodeParamsCollection = 11,
		wtdsWTDCodeParams = 12
	}
}
