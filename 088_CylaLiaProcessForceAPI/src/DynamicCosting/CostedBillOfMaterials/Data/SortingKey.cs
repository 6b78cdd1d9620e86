/*
 * Sort keys: SemiGood is 0 and so sorts before RawMaterial at 1, and Unknown at 10000 sorts after
 * all the others in ascending order.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal enum SortingKey
    {
        RawMaterial     = 1,
        SemiGood        = 0,
        Coproduct       = 2,
        Scrap           = 3,
        Unknown         = 10000
    }
}
