/*
 * Two connection actions: warning is 0, and block is 1 by increment.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum SingleUserConnectionActionEnum
	{
		sucaWarning = 0,
		sucaBlock = (sucaWarning + 1),
	}
}
