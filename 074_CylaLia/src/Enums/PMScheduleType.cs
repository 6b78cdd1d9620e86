/*
 * PM schedule kinds coded 1 to 3, with Duplicate last.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PMScheduleType
    {
        Fixed = 1,

        Variable = 2,

        Duplicate = 3
    }
}
