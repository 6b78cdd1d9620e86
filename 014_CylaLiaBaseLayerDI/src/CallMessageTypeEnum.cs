/*
 * Gives CallMessage.Type its three values, 0 to 2, which callers can set on a message.
 */
namespace CylaLia.BaseLayer.DI
{
	
	public enum CallMessageTypeEnum : int
	{
		
		cmtInformation = 0,
		
		cmtWarning = 1,
		
		cmtError = 2,
	}
}
