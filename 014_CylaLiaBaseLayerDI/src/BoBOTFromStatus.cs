/*
 * Four source statuses, sent 0 through paid 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBOTFromStatus
    {
        btfs_Sent = 0,
        btfs_Generated = 1,
        btfs_Deposited = 2,
        btfs_Paid = 3,
    }
}
