/*
 * The attribute names None, but default(PeriodType) is still Past, value 0.
 */
using System.ComponentModel;

namespace CylaLia.ProcessForce.API.Tools.MRP.Enums
{
    [DefaultValue(PeriodType.None)]
    public enum PeriodType
    {
        Past,
        History,
        Future,
        None
    }
}
