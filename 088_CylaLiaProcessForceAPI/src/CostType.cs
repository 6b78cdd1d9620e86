/*
 * Names five cost kinds: FG, Item, Coproduct, Scrap and Resource.
 */
namespace CylaLia.ProcessForce.API
{
    public enum CostType
    {
        FG,
        Item,
        Coproduct,
        Scrap,
        Resource
    }
}
