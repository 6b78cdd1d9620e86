/*
 * Inspection severity levels Normal, Reduced and Tightened, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum QualityPlanInspectionSeverityType
    {
        Normal = 1,
        Reduced = 2,
        Tightened = 3
    }
}
