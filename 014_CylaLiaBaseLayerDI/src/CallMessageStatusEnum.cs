/*
 * Gives CallMessage.Status its two values, 0 for unread and 1 for read; that property is get-only.
 */
namespace CylaLia.BaseLayer.DI
{
	
	public enum CallMessageStatusEnum : int
	{
		
		cmsUnread = 0,
		
		cmsRead = 1,
	}
}
