/*
 * Lists eight campaign types, numbered from 0 (ctEmail) to 7 (ctOthers).
 */
#pragma warning disable 1591

namespace CylaLia.BaseLayer.DI
{
    public enum CampaignTypeEnum
    {
        ctEmail,
        ctMail,
        ctFax,
        ctPhoneCall,
        ctMeeting,
        ctSMS,
        ctWeb,
        ctOthers
    }
}
