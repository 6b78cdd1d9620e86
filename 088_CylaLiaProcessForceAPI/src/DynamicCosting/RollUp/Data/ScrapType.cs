/*
 * Scrap kinds, identical in names and values to the costed bill of materials ScrapType.
 */
namespace CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data
{
    internal enum ScrapType
    {
        Unknown         = 0,
        Technological   = 1,
        Usefull         = 2        
    }
}
