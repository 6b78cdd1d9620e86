/*
 * Defines PF_LplOutType with Leave as 1 and Unregister as 2; no member has the value 0, so
 * default(PF_LplOutType) matches neither member.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PF_LplOutType
    {
        Leave = 1,

        Unregister = 2,
    }
}
