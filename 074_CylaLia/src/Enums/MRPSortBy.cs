/*
 * Four MRP sort keys, coded 1 to 4.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum MRPSortBy
    {
        AssemblySequence = 1,
        ItemNumber = 2,
        ItemDescription = 3,
        ItemGroup = 4
    }
}
