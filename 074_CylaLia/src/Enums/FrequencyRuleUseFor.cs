/*
 * Frequency rule uses coded 1 to 3, with None at 3, not 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum FrequencyRuleUseFor
    {
        RangeBasedOnQcQualificationCode = 1,

        RangeBasedOnQcRating = 2,

        None = 3
    }
}
