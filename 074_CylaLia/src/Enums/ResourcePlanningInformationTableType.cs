/*
 * Planning table kinds coded 1 to 5, with Undefined at 1 rather than 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ResourcePlanningInformationTableType
    {
        Undefined = 1,
        ManufacturingOrder = 2,
        Operation = 3,
        Resource = 4,
        Dynamic = 5
    }
}
