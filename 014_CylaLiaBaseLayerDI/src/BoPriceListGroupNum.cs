/*
 * Price list groups offset by one: Group1 is 0, Group4 is 3.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPriceListGroupNum
    {
        boplgn_Group1 = 0,
        boplgn_Group2 = 1,
        boplgn_Group3 = 2,
        boplgn_Group4 = 3,
    }
}
