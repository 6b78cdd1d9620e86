/*
 * Fixed or variable discount type, as read from DiscountGroupLine.DiscountType.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DiscountGroupDiscountTypeEnum{ 
	
		dgdt_Fixed = 0,
		dgdt_Variable = 1 
	} 
}
