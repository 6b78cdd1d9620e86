/*
 * Whom a discount group targets: all BPs, a customer group, a vendor group or a specific BP.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DiscountGroupTypeEnum{ 
	
		dgt_AllBPs = 0,
		dgt_CustomerGroup = 1,
		dgt_VendorGroup = 2,
		dgt_SpecificBP = 3 
	} 
}
