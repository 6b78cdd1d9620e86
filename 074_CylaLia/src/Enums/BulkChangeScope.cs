/*
 * Three bulk-change scope levels, coded 1 to 3.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum BulkChangeScope
    {
        Routing = 1,
        Operation = 2,
        Resource = 3,
    }
}
