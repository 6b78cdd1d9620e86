/*
 * Co-product and scrap cost mode. EnumType pairs Standard with S and ByPercent with B.
 */
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Enumerators
{
    [EnumType(new[] { 1, 2 }, new[] { "S", "B" }, 1)]
    public enum CoproductScrapCostType
    {
        Standard =1,
        ByPercent = 2
    }
}
