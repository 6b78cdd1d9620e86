/*
 * Comparison conditions coded 1 to 7, held nullable as U_Expression on batch property lines.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ConditionType
    {
        Equal = 1,
        NotEqual = 2,
        GratherThan = 3,
        GratherThanOrEqual = 4,
        LessThan = 5,
        LessThanOrEqual = 6,
        Between = 7
    }
}
