/*
 * Names a yearly and a monthly calculation base, set to 0 and 1 so their numbers don't change if
 * the members are reordered.
 */
namespace CylaLia.BaseLayer.DI
{
	
	public enum CalculationBaseEnum : int
	{
		
		cbYearly = 0,
		
		cbMonthly = 1,
	}
}
