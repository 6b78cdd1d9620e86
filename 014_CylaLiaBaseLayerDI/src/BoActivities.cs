/*
 * Six activity kinds, zero through five, from conversation to campaign.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoActivities
    {
        cn_Conversation = 0,
        cn_Meeting = 1,
        cn_Task = 2,
        cn_Other = 3,
        cn_Note = 4,
        cn_Campaign = 5,
    }
}
