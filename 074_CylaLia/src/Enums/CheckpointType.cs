/*
 * Six checkpoint kinds coded 1 to 6; an uninitialised value of 0 matches none of them.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CheckpointType
    {
        ChecklistItem = 1,
        Question = 2,
        Quantitative = 3,
        Qualitative = 4,
        Inspection = 5,
        MeterReading = 6,
    }
}
