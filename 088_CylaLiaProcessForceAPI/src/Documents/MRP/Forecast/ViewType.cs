/*
 * Forecast view granularity; the attribute lists values 1, 2, 3 beside D, W, M.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.MRP.Forecast
{
    [EnumType(new[] { 1, 2, 3 }, new[] { "D", "W", "M" }, 3)]
    public enum ViewType
    {
        Daily = 1, Weekly = 2, Monthly = 3
    }
}
