/*
 * Six target statuses; generated 1 and paid 3 match the source statuses.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBOTToStatus
    {
        btts_Canceled = 0,
        btts_Generated = 1,
        btts_Deposit = 2,
        btts_Paid = 3,
        btts_Failed = 4,
        btts_Closed = 5,
    }
}
