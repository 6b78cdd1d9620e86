/*
 * Seven statuses from created 0 to failed 6; cancelled comes before closed.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBoeStatus
    {
        boes_Created = 0,
        boes_Sent = 1,
        boes_Deposited = 2,
        boes_Paid = 3,
        boes_Cancelled = 4,
        boes_Closed = 5,
        boes_Failed = 6,
    }
}
