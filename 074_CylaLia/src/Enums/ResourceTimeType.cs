/*
 * Resource time kinds coded 1 to 5, with Unknown at 1 before Queue.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum ResourceTimeType
    {
        Unknown = 1,
        Queue = 2,
        Setup = 3,
        Run = 4,
        Stock = 5,
    }
}
