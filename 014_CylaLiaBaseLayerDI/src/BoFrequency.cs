/*
 * Nine recurrence frequencies 0 to 8, daily through annually, then one time and every X days.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoFrequency
    {
        bof_Daily = 0,
        bof_Weekly = 1,
        bof_Every4Weeks = 2,
        bof_Monthly = 3,
        bof_Quarterly = 4,
        bof_HalfYearly = 5,
        bof_Annually = 6,
        bof_OneTime = 7,
        bof_EveryXDays = 8,
    }
}
