/*
 * Recipient kinds: contact person 11, internal user 12, random user -1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoMsgRcpTypes
    {
        rt_ContactPerson = 11,
        rt_InternalUser = 12,
        rt_RandomUser = -1,
    }
}
