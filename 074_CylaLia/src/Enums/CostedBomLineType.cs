/*
 * Costed BOM line kinds on an explicit int base, coded 0 to 12. FinalGood is 0 and so the default;
 * Undefined is 12, not 0.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CostedBomLineType :int
    {
        FinalGood = 0,
        SemiGood = 1,
        RawMaterial = 2,
        Coproduct = 3,
        Scrap = 4,
        Routing = 5,
        Operation = 6,
        Resource = 7,
        ResourceQueueTime = 8,
        ResourceSetupTime = 9,
        ResourceRunTime = 10,
        ResourceStockTime = 11,
        Undefined = 12
    }
}
