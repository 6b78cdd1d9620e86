/*
 * Delivery choice for a document: 0 for none selected, 1 for creating an online document, 2 for
 * posting to a network.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum DocumentDeliveryTypeEnum{ 
	
		ddtNoneSelected = 0,
		ddtCreateOnlineDocument = 1,
		ddtPostToAribaNetwork = 2 
	} 
}
