/*
 * Downtime status. EnumType pairs the values 1 to 4 with R, I, W and F in member order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2, 3, 4 }, new[] { "R", "I", "W", "F" }, 1)]
    public enum DownTimeStatus
    {
        Reported = 1,
        InProgress = 2,
        Working = 3,
        Fixed = 4
    }
}
