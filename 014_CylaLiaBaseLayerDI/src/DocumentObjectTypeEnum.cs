/*
 * The values are not consecutive, and each member has its own fixed number, so integer casts must
 * use exactly these numbers.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DocumentObjectTypeEnum{ 
	
		dc_ArInvoice = 13,
		dc_Delivery = 15,
		dc_GoodsReturn = 21,
		dc_InventoryTransfer = 67 	} 
}
