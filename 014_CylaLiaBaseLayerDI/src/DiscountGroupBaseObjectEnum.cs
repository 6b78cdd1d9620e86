/*
 * Kinds of object a discount group line can refer to, where 0 means none.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DiscountGroupBaseObjectEnum{ 
	
		dgboNone = 0,
		dgboItemGroups = 1,
		dgboItemProperties = 2,
		dgboManufacturer = 3,
		dgboItems = 4 
	} 
}
