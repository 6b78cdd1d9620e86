/*
 * Chooses whether batch quantities are shown in the document row UoM or the inventory UoM.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DisplayBatchQtyUoMByEnum{ 
	
		dispBatchQtyByDocRowUoM = 0,
		dispBatchQtyByInventoryUoM = 1 
	} 
}
