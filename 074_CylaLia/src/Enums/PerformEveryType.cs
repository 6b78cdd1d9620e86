/*
 * Interval units from minutes to years, coded 1 to 5 as in FrequencyWarningType.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PerformEveryType
    {
        Minutes = 1,

        Hours = 2,

        Days = 3,

        Months = 4,

        Years = 5
    }
}
