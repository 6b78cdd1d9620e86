/*
 * Ranks maintenance order priority from Low to High, numbered one through three.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MaintenanceOrderPriority
    {
        Low = 1,
        Medium = 2,
        High = 3
    }
}
