/*
 * Link kinds: CoproScrap marks a child its parent's bill doesn't list.
 */
namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators
{
    public enum MRPRelationType
    {
        Material,
        CoproScrap

    }
}
