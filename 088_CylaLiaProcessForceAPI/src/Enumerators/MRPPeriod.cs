/*
 * Planning period. EnumType's third argument, 3, is Day, which has code D.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{

    [EnumType(new[] { 1, 2, 3, 4 }, new[] { "M", "W", "D", "H" }, 3)]
    public enum MRPPeriod
    {
        Month = 1, Week = 2, Day = 3, Hour = 4
    }
}
