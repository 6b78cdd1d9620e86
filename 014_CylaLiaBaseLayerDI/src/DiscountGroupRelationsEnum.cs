/*
 * Five ways to combine discounts: lowest, highest, average, totals or multiplied.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DiscountGroupRelationsEnum{ 
	
		dgrLowestDiscount = 0,
		dgrHighestDiscount = 1,
		dgrAverageDiscount = 2,
		dgrDiscountTotals = 3,
		dgrMultipliedDiscount = 4 
	} 
}
