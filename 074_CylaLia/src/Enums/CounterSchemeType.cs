/*
 * Five counter-scheme triggers coded 1 to 5; 0 is not a member.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CounterSchemeType
    {
        Occurrences = 1,

        AfterTimePeriod = 2,

        AfterSpecificDate = 3,

        BeforeExpiryDate = 4,

        BeforeInspectionDate = 5
    }
}
