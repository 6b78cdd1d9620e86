/*
 * Five transaction restriction modes numbered 0 to 4, with none at 0.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum BinRestrictTransactionEnum
	{
        brtNoRestrictions = 0,
        brtAllTrans,
        brtInboundTrans,
        brtOutboundTrans,
        brtAllExceptInventoryTrans	
    }
}
