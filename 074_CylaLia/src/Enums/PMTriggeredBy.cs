/*
 * PM trigger kinds coded 1 to 5, with None at 1.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PMTriggeredBy
    {
        None = 1,

        TimeBased = 2,

        MeterBased = 3,

        TimeAndMeterBased = 4,

        ManuallyForced = 5
    }
}
