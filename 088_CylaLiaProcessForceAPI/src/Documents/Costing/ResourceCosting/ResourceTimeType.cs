/*
 * Lists the resource-costing time categories and, through EnumType, pairs each value 1 to 5 with a
 * short code in the same order.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting
{
    [EnumType(new int[]
    {
        1,
        2,
        3,
        4,
        5
    }, new string[]
    {
        "UNKWN",
        "QUEUE",
        "SETUP",
        "RUN",
        "STOCK"
    }, 1)]
    public enum ResourceTimeType
    {
        // Only Unknown has an explicit value and the rest follow in order, so Run is 4 and pairs
        // with "RUN" in the attribute arrays.
        Unknown = 1,
        Queue,
        Setup,
        Run,
        Stock
    }
}
