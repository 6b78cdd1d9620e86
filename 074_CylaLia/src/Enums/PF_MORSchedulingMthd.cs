/*
 * Scheduling directions starting at 0, so Backward is the default.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum PF_MORSchedulingMthd
    {
        Backward = 0,
        Forward = 1,
    }
}
