/*
 * MRP period sizes, from Month at 1 down to Hour at 4.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MRPPeriod
    {
        Month = 1,
        Week = 2,
        Day = 3,
        Hour = 4
    }
}
